/*
 * Dresses the character by swapping sprites in SpriteRenderer holders, one holder per clothing
 * category, and keeps the category buttons' highlight in step. PromeniOdecu first clears the
 * holders of garments that cannot be worn together, then loads every sprite from a category folder
 * and picks one by item number. oldPath holds the last applied path, so picking the same item
 * twice in a row takes it off. MakeUpTeksture reads path and resets oldPath and holders 0 to 3
 * from outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenjajTeksturu : MonoBehaviour {

    public SpriteRenderer[] deloviHolder;
    public Image[] dressUpElementi; // da se podesi activeSprite na sliku dugmeta

    public Sprite activeSprite;
    public Sprite normalSprite;
    public Sprite prazna;
    public GameObject dodaci;
    [HideInInspector]
    public string path;
    /// <summary>
    /// A folder's index here is also the index of its holder in deloviHolder.
    /// </summary>
    private string[] folderPaths = {"Haljine/", "Majice/", "Suknje/", "Pantalone/", "Rukavice/", "Narukvice/", "Cipele/", "Dodaci/", "Ukrasi za kosu/", "Kosa/", "Oci/", "Naocare/", "Usne/", "Ogrlice/"};
    private string[] likPath = { "Character1/", "Character2/", "Character3/", "Character4/" };

    [HideInInspector]
    public string oldPath = string.Empty;
    private string realPath = string.Empty;
	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// brise definisanu odecu prethodnu kako sve tako i random srednji proces(holder za kosa, oci...)
    /// </summary>
    /// <param name="brHoldera">holder za cistku</param>
    public void RemoveDef(int brHoldera)
    {
        deloviHolder[brHoldera].sprite = prazna; 
    }


    /// <summary>
    /// Menja odecu danog lika
    /// </summary>
    /// <param name="redBrLika">Redni broj lika</param>
    /// <param name="elem">Holder</param>
    /// <param name="brOdece">Redni broj odece</param>
    /// <param name="shuffle">Ako je shuffle true - onda je slucajan izbor</param>
    public void PromeniOdecu(int redBrLika, int elem, int brOdece, bool shuffle)
    {
        // Both paths are built under likPath[0], and redBrLika is used only for the default hair
        // lookup. For example, elem 2 and brOdece 3 give path "Odeca/Character1/Suknje/3" and
        // realPath "Odeca/Character1/Suknje/".
        path = "Odeca/" + likPath[0] + folderPaths[elem] + brOdece.ToString();
        realPath = "Odeca/" + likPath[0] + folderPaths[elem];
        // Clearing first means a repeated selection leaves the holder empty.
        RemoveDef(elem);
        try
        {
            if (path != oldPath) // Ukoliko je novi path postavi u odgovarajuci holder
            {
                // By holder index: a dress (0) clears shirt, skirt and trousers (1, 2, 3), a shirt
                // clears only the dress, trousers clear dress and skirt, and a skirt clears dress
                // and trousers.
                if (path.Contains("Haljine"))
                {
                    deloviHolder[1].sprite = prazna;
                    deloviHolder[2].sprite = prazna;
                    deloviHolder[3].sprite = prazna;
                }
                else if (path.Contains("Majice"))
                {
                    deloviHolder[0].sprite = prazna;
                }
                else if (path.Contains("Kosa"))
                {
                    string objKos = "Scena" + (redBrLika+1) + "/Character" + (redBrLika+1) + "/glava_pivot/glava/kosa_def";

                    GameObject kos = GameObject.Find(objKos);
                    kos.GetComponent<SpriteRenderer>().enabled = false;
                }
                else if (path.Contains("Pantalone"))
                {
                    deloviHolder[0].sprite = prazna;
                    deloviHolder[2].sprite = prazna;
                    deloviHolder[3].sprite = prazna;
                }
                else if (path.Contains("Suknje"))
                {
                    deloviHolder[0].sprite = prazna;
                    deloviHolder[3].sprite = prazna;
                }
                    // Item number n takes the (n - 1)th sprite that LoadAll returns, so item 3
                    // shows sprajtovi[2]; a folder with too few sprites throws and is logged
                    // below.
                    Sprite[] sprajtovi = Resources.LoadAll<Sprite>(realPath);

                    deloviHolder[elem].sprite = sprajtovi[brOdece - 1];

                // The button index is also brOdece - 1, so a category's buttons must line up with
                // its sprites.
                dressUpElementi[brOdece - 1].sprite = activeSprite;
                ResetButtons(brOdece-1);
                oldPath = path;
            }
            else
            {   // Inace ako je isti path, makni se udesi i obrisi oldPath
                // Taking hair off shows the default hair object again.
                if (path.Contains("Kosa"))
                {
                    string objKos = "Scena" + (redBrLika + 1) + "/Character" + (redBrLika + 1) + "/glava_pivot/glava/kosa_def";

                    GameObject kos = GameObject.Find(objKos);
                    kos.GetComponent<SpriteRenderer>().enabled = true;
                }
                deloviHolder[elem].sprite = prazna;
                dressUpElementi[brOdece - 1].sprite = normalSprite;
                oldPath = string.Empty;
            }
        }
        catch
        {
            // Caught errors are logged and the unload below still runs.
            Debug.LogError("Greska: Menjanje odece.");
        }
        Resources.UnloadUnusedAssets();
    }

    public void ResetButtons(int noReset)
    {
        for(int i = 0; i < dressUpElementi.Length; i++)
        {
            if (i != noReset)
            {
                dressUpElementi[i].sprite = normalSprite;
            }
        }
    }


    /// <summary>
    /// Highlights only the button at brAktivnog; an index outside the array leaves every button
    /// normal.
    /// </summary>
    public void SetBtnElemBackground(int brAktivnog)
    {
        for (int i = 0; i < dressUpElementi.Length; i++)
        {
            if (i != brAktivnog)
            {
                dressUpElementi[i].sprite = normalSprite;
            }
            else
            {
                dressUpElementi[i].sprite = activeSprite;
            }
        }
    }


}
