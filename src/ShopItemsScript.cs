using UnityEngine;

public class ShopItemsScript : MonoBehaviour
{
	public static int[] listaZakljucanih = new int[14];

	//ovo sluzi za otkljucavanje ODECE za sve likove
	public GameObject katanc;
	// Use this for initialization
	void Start()
	{
		Init(ButtonManager.redBrojLika);
	}

	void Update()
	{
	}
	
	//ucitava listu otkljucanih stvari za izabranog lika
	public void Init(int charNum)
	{
        for (int i = 0; i < 14; i++)
		{
            listaZakljucanih[i] = PlayerPrefs.GetInt(charNum + "item" + i, 0);
        }

	}
	
	public bool IsUnlocked(int character, int category)
	{
		// this function calls "meta" data from PlayerPrefs so the lock state persists between game sessions
		bool ret;
		int isUnlocked = PlayerPrefs.GetInt(character + "item" + category, 0);
		
		if (isUnlocked == 1)
		{
			ret = true;
		}
		else
		{
			ret = false;
		}
		return ret;
	}

	public void Kupi(int charNum, int kategorija)
	{
        listaZakljucanih[kategorija] = 1;
        //zasebni kljucevi za svaKO ODEVANJE ZA SVAKOG LIKA
        //kljuc je broj lika i broj kategorije stvari
        PlayerPrefs.SetInt(charNum+"item"+kategorija, 1);
        katanc.SetActive(false);
	}
	
	bool DaLiJeNaSpisakuZakljucanih(string zakljucan)
	{
		return ButtonManager.lockedItems.Contains(zakljucan);
	}

	public void RemoveLocks()
	{
		katanc.SetActive(false);
	}

	//proverava da li je trenutni komad odece otkljucan za lika i pali ili gasi katanac
	public void CheckIsUnlock(int charNum)
	{
		//za video u nastavku koda
		bool Zakljucan = AD_tools2.DaLiImaVideo();
		bool baseZakljucan = Zakljucan;
		
		string redCategory = string.Empty;
		string redItem = string.Empty;
		int kategorija = ButtonManager.GetKomadOdece();
		if (PlayerPrefs.GetInt(charNum + "item" + ButtonManager.komadOdece, 0) == 1)
		{
            katanc.SetActive(false);
        }
		else
		{
			
			Zakljucan = baseZakljucan;
			if (Zakljucan)
			{
				katanc.SetActive(true);
			}
			else
			{
				katanc.SetActive(false);
			}
		}

	}

}
