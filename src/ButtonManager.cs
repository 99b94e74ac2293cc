/*
 * Runs the dress-up play screen. Start shows the character whose index matches the static
 * redBrojLika and slides the category scrollbar once. Update then handles two kinds of input.
 * Escape closes the topmost overlay or returns to the Loading scene. A mouse release raycasts into
 * the scene and passes the hit collider's name to ButtonClickEvent. UI callbacks pick a category,
 * stored in the static komadOdece, and then an item, passing the change to the per-character
 * MenjajTeksturu or to PromeniPozadinu, while the HideElements coroutine closes the item panel
 * after five seconds unless stopped. Most actions report a "Scene***button" string to
 * buttonKomunikacija through SendMessage, and the music and sound toggles persist in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour
{
	public GameObject komunikacija;

	public GameObject buttonKomunikacija;

	public GameObject mainCamera;

	/// <summary>
	/// Changes the background: Promeni(false) at Start and on btnPozadina, Promeni(true) after
	/// Shuffle, and SetBackground(index) from element or btnPoz clicks.
	/// </summary>
	public PromeniPozadinu menjajPozadinu;

	public ParticleSystem efekti;

	public Voice voice;

	public GameObject loading;

	public GameObject ZadnjiEkran;

	public GameObject menuSlikanje;

	public GameObject MenuChoose;

	public GameObject slikanje;

	public GameObject ucitajSliku;

	public GameObject aboutDialog;

	public GameObject dugmiciSvi;

	/// <summary>
	/// Indexed by redBrojLika, so it needs one entry for each character index in use.
	/// ClickChangeBackground always resets entry 0.
	/// </summary>
	public MenjajTeksturu[] dressUpTeksture;

	/// <summary>
	/// Static and set outside this class. It picks which of the four scene roots is shown and which
	/// texture set is used. If it is outside 0..3, Start finds no match, vilaPlay stays null and
	/// positioning it throws.
	/// </summary>
	public static int redBrojLika;

	public GameObject shopDialog;

	private int makeUpDeo;

	private int zvuk;

	/// <summary>
	/// Static index of the current clothing category, set by onBtnCategoryClick. It indexes the
	/// 14-name table in GetIconPath and is passed to PromeniOdecu, Kupi and the effect positions.
	/// </summary>
	public static int komadOdece;

	private int brElem;

	/// <summary>
	/// One flag per category child. True means the next click on that category opens the item
	/// panel; false means it closes it.
	/// </summary>
	private bool[] dressUpBtnStatus;

	private GameObject vilaPlay;

	private ShopItemsScript itemsScript;

	private GameObject tmpObj;

	private float height;

	public GameObject buttonsCategories;

	private float time;

	private bool startingSlider;

	/// <summary>
	/// 0 or 1; selects which pair of Animator triggers DugmiciLevoAnimacija fires next.
	/// </summary>
	private int isButtonsDown;

	public Sprite imgActive;

	public Sprite imgNormal;

	public GameObject musicON;

	public GameObject musicOFF;

	public GameObject soundON;

	public GameObject soundOFF;

	public GameObject backMusic;

	/// <summary>
	/// 0 makes element clicks dress the character; ClickChangeBackground sets it to 2, which makes
	/// element clicks set the background instead. Each category click sets it back to 0.
	/// </summary>
	private int isDressUpButtons;

	private AD_tools2 ad_tools2;

	/// <summary>
	/// Static 0/1 state of the ostaliHolder menu (1 = shown). Start resets it to 0, and btnPozadina
	/// only acts while it is 1.
	/// </summary>
	public static int buttonsDole = 0;

	public static int settingsDole = 0;

	public static int sNumOfElements = 0;

	/// <summary>
	/// Where the chosen character is placed in Start; StartPhotoSeassion moves it elsewhere.
	/// </summary>
	public static Vector3 dressUpPos = new Vector3(0f, 1f, 0f);
    /// <summary>
    /// Entries separated by asterisks; DaLiJeNaSpisakuZakljucanih tests a key against it by plain
    /// substring search.
    /// </summary>
    public static string lockedItems = "*L0K0E02*L0K0E10*L0K1E02*L0K1E05*L0K2E03*L0K2E09*L0K3E01*L0K3E12*L0K4E03*L0K4E10*L0K5E04*L0K5E11*L0K6E01*L0K6E05*L0K7E02*L0K7E07*L0K8E01*L0K8E05*L0K9E02*L0K9E05*L0K11E03*L0K11E05*L0K13E02*L0K13E14**L1K0E02*L1K0E10*L1K1E02*L1K1E05*L1K2E03*L1K2E09*L1K3E01*L1K3E12*L1K4E03*L1K4E10*L1K5E04*L1K5E11*L1K6E01*L1K6E05*L1K7E02*L1K7E07*L1K8E01*L1K8E05*L1K9E01*L1K9E05*L1K11E03*L1K11E05*L1K13E02*L1K13E14**L2K0E02*L2K0E10*L2K1E02*L2K1E05*L2K2E03*L2K2E09*L2K3E01*L2K3E12*L2K4E03*L2K4E10*L2K5E04*L2K5E11*L2K6E01*L2K6E05*L2K7E02*L2K7E07*L2K8E01*L2K8E05*L2K9E01*L2K9E05*L2K11E03*L2K11E05*L2K13E02*L2K13E14**L3K0E02*L3K0E10*L3K1E02*L3K1E05*L3K2E03*L3K2E09*L3K3E01*L3K3E12*L3K4E03*L3K4E10*L3K5E04*L3K5E11*L3K6E01*L3K6E05*L3K7E02*L3K7E07*L3K8E01*L3K8E05*L3K9E01*L3K9E05*L3K11E03*L3K11E05*L3K13E02*L3K13E14*";

	public Transform elementi;

	public Transform katanac;

	public Transform categoryHolder;

	public int kliknutiElement;

	/// <summary>
	/// True once HideElements has been cancelled by an element click or StopAnimHideElements;
	/// category and background clicks restart the timer and set it back to false.
	/// </summary>
	private bool stopiranaSlideAnimacija;

	public static bool canShowAds;

	/// <summary>
	/// Name of the object hit by the latest mouse-up raycast. ButtonClickEvent looks this name up
	/// for button animations and builds report strings from it, so a call from elsewhere uses the
	/// previous click's name.
	/// </summary>
	private string rez = string.Empty;

	/// <summary>
	/// Toggle for the background panel: true means the next ClickChangeBackground opens it.
	/// HideElements and category clicks set it back to true.
	/// </summary>
	private bool btnPoz = true;

	/// <summary>
	/// Both flags are recomputed from PlayerPrefs on every MusicControl or SoundControl call, so
	/// their starting values are not read.
	/// </summary>
	private bool music = true;

	private bool sound = true;

	private static Dictionary<string, int> aw;

	public Scrollbar scrollbarElem;

	/// <summary>
	/// Runs before Start, so the element count and the ShopItemsScript reference are ready before
	/// any click handler or ShowIcons needs them.
	/// </summary>
	private void OnEnable()
	{
		sNumOfElements = elementi.childCount;
		itemsScript = GameObject.Find("ShopItemsScript").GetComponent<ShopItemsScript>();
	}

	private void Start()
	{
		ad_tools2 = GameObject.Find("Chartboost").GetComponent<AD_tools2>();
		Glavna glavna = GameObject.Find("GlavnaSkripta").GetComponent<Glavna>();
		// Sized from the number of category children, with every entry true, so every category
		// starts closed.
		dressUpBtnStatus = new bool[categoryHolder.childCount];
		for (int i = 0; i < categoryHolder.childCount; i++)
		{
			dressUpBtnStatus[i] = true;
		}
		// The four scene roots come from Glavna in a fixed order; the position in this array is
		// the character index compared with redBrojLika.
		GameObject[] likovi = new GameObject[4]
		{
			glavna.GetScena1(),
			glavna.GetScena2(),
			glavna.GetScena3(),
			glavna.GetScena4()
		};
		GameObject scrollbarObject = GameObject.Find("Canvas/Panel/Scroll View/Scrollbar");
		Scrollbar scrollbar = scrollbarObject.GetComponent<Scrollbar>();
		// Starts at 1 so that the slide in Update can move it down to 0.
		scrollbar.value = 1f;
		buttonsDole = 0;
		// Only the root whose index equals redBrojLika is activated; the others are left as they
		// are.
		for (int j = 0; j < 4; j++)
		{
			if (j == redBrojLika)
			{
				vilaPlay = likovi[j];
				vilaPlay.SetActive(true);
			}
		}
		vilaPlay.transform.localPosition = dressUpPos;
		menjajPozadinu.Promeni(false);
		startingSlider = true;
	}

	private void Update()
	{
		// One-time slide after Start. time grows by deltaTime/1.2, so the value reaches 0 after
		// about 1.2 seconds (at 60 fps each frame adds about 0.014). Mathf.Lerp clamps t at 1, so
		// the value becomes exactly 0 and the flag clears.
		if (startingSlider)
		{
			GameObject scrollbarObject = GameObject.Find("Canvas/Panel/Scroll View/Scrollbar");
			if (scrollbarObject)
			{
				Scrollbar scrollbar = scrollbarObject.GetComponent<Scrollbar>();
				scrollbar.value = Mathf.Lerp(1f, 0f, time);
				if (time < 1f)
				{
					time += Time.deltaTime / 1.2f;
				}
				if (scrollbar.value == 0f)
				{
					startingSlider = false;
				}
			}
			else
			{
				Debug.LogError("Slider not found.");
				startingSlider = false;
			}
		}
		// Escape order: the photo menu or the final screen swallow the key; otherwise the choose
		// menu, then the shop, then the about dialog is closed; with none of these open it returns
		// to the main scene, unless an ad is running.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (menuSlikanje.activeSelf)
			{
				return;
			}
			if (ZadnjiEkran.activeSelf)
			{
				return;
			}
			if (MenuChoose.activeSelf)
			{
				// Restores the button block to the same place btnCloseMenuChoose uses.
				dugmiciSvi.transform.localPosition = new Vector3(0f, -25f, -3f);
				buttonsCategories.SetActive(value: true);
				MenuChoose.SetActive(value: false);
			}
			else if (shopDialog.activeSelf)
			{
				Camera.main.transform.localPosition = new Vector3(0f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				shopDialog.SetActive(value: false);
			}
			else if (aboutDialog.activeSelf)
			{
				StartCoroutine(ButtonsColliderState(active: true));
				AD_tools2.canShowBanner = true;
				AD_tools2.ShowBanner();
				aboutDialog.SetActive(value: false);
			}
			else if (!AD_tools2.reklamaUToku)
			{
				StartCoroutine(PovratakNaGlavnu());
			}
		}
		// A release only counts when two raycasts agree on a name that is neither empty nor
		// "Zatamni". RaycastAll then casts again with no distance limit, and ButtonClickEvent runs
		// once for each hit whose name matches, so two same-named colliders on the ray dispatch
		// twice.
		if (Input.GetMouseButtonUp(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			string rezProvera = RaycastFunct(Input.mousePosition);
			if (rez != string.Empty && rez != "Zatamni" && rez == rezProvera)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit[] pogoci = Physics.RaycastAll(ray);
				if (pogoci != null)
				{
					foreach (RaycastHit raycastHit in pogoci)
					{
						if (raycastHit.collider.gameObject.name == rezProvera && !AD_tools2.reklamaUToku)
						{
							ButtonClickEvent(raycastHit.collider.gameObject.name, firstClick: true);
						}
					}
				}
			}
		}
	}

	public static int GetKomadOdece()
	{
		return komadOdece;
	}

	/// <summary>
	/// Logs the key, then reports whether it appears anywhere inside lockedItems.
	/// </summary>
	private bool DaLiJeNaSpisakuZakljucanih(string zakljucan)
	{
        Debug.Log("-----> Zakljucan item: " + zakljucan);
		return lockedItems.Contains(zakljucan);
	}

	/// <summary>
	/// Buys the current category for the current character through ShopItemsScript.
	/// </summary>
	public void NastaviKlik()
	{
		itemsScript.Kupi(redBrojLika, komadOdece);
	}

	/// <summary>
	/// Waits 0.3 s, then enables or disables every BoxCollider under DugmiciDesno, so clicks in
	/// that window still reach the old collider state.
	/// </summary>
	private IEnumerator ButtonsColliderState(bool active)
	{
		yield return new WaitForSeconds(0.3f);
		string path = "MainScena/Buttons/DugmiciDesno";
		GameObject allButtons = GameObject.Find(path);
		BoxCollider[] colliders = allButtons.GetComponentsInChildren<BoxCollider>();
		foreach (BoxCollider boxCollider in colliders)
		{
			boxCollider.enabled = active;
		}
	}

	/// <summary>
	/// Only a dialog named "AboutDialog" restores the banner. Every dialog reports the same cancel
	/// string, gets its right-hand colliders re-enabled after the delay, and is then hidden.
	/// </summary>
	public void CloseDialogEvent(GameObject dialog)
	{
		if (dialog.name.Equals("AboutDialog"))
		{
			AD_tools2.canShowBanner = true;
			AD_tools2.ShowBanner();
		}
		buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranjeShop***Cancel");
		voice.PlaySoundKlik();
		StartCoroutine(ButtonsColliderState(active: true));
		dialog.SetActive(value: false);
	}

	/// <summary>
	/// If OpenURL throws, the error is logged and the method returns before reporting, so the click
	/// is only reported when the URL opened.
	/// </summary>
	public void btnSite()
	{
		try
		{
			Application.OpenURL(GlavnaBiranje.linkSite);
		}
		catch
		{
			Debug.LogError("Greska prilikom otvaranja sajta");
			return;
		}
		buttonKomunikacija.SendMessage("ButtonClick", "about***linkSite");
	}

	/// <summary>
	/// Does not open the link itself; it hands the link to komunikacija's FaceLike handler.
	/// </summary>
	public void btnFacebook()
	{
		string param = GlavnaBiranje.linkFB;
		komunikacija.SendMessage("FaceLike", param);
		buttonKomunikacija.SendMessage("ButtonClick", "about***linkFacebook");
	}

	public void btnGooglePlay()
	{
		try
		{
			Application.OpenURL(GlavnaBiranje.linkMoreGames);
		}
		catch
		{
			Debug.LogError("Greska google play.");
			return;
		}
		buttonKomunikacija.SendMessage("ButtonClick", "about***linkGooglePlay");
	}

	public void btnRateUs()
	{
		try
		{
			Application.OpenURL(GlavnaBiranje.linkRateUs);
		}
		catch
		{
			Debug.LogError("Greska rate us");
			return;
		}
		buttonKomunikacija.SendMessage("ButtonClick", "ScenaPlay***btnRateUs");
	}

	/// <summary>
	/// Toggles the stored "zvuk" value; a missing key counts as 0. A stored 0 shows music on,
	/// enables the music object and writes 1; any other value shows music off and writes 0. For
	/// example, on first run it reads 0, turns music on and stores 1; the next call reads 1, turns
	/// it off and stores 0.
	/// </summary>
	public void MusicControl()
	{
		int novoStanje;
		int staroStanje = PlayerPrefs.HasKey("zvuk") ? PlayerPrefs.GetInt("zvuk") : 0;
		if (staroStanje == 0)
		{
			music = true;
		}
		else
		{
			music = false;
		}
		Debug.Log("#zvukTmp" + staroStanje);
		if (music)
		{
			musicON.SetActive(value: true);
			musicOFF.SetActive(value: false);
			backMusic.SetActive(value: true);
			backMusic.GetComponent<AudioSource>().enabled = true;
			novoStanje = 1;
		}
		else
		{
			musicOFF.SetActive(value: true);
			musicON.SetActive(value: false);
			backMusic.SetActive(value: false);
			novoStanje = 0;
		}
		PlayerPrefs.SetInt("zvuk", novoStanje);
	}

	/// <summary>
	/// Same toggle as MusicControl on the "sound" key, but it only swaps the on and off icons; no
	/// audio source is touched here.
	/// </summary>
	public void SoundControl()
	{
		int novoStanje;
		int staroStanje = PlayerPrefs.HasKey("sound") ? PlayerPrefs.GetInt("sound") : 0;
		if (staroStanje == 0)
		{
			sound = true;
		}
		else
		{
			sound = false;
		}
		if (sound)
		{
			soundON.SetActive(value: true);
			soundOFF.SetActive(value: false);
			novoStanje = 1;
		}
		else
		{
			soundON.SetActive(value: false);
			soundOFF.SetActive(value: true);
			novoStanje = 0;
		}
		PlayerPrefs.SetInt("sound", novoStanje);
	}

	/// <summary>
	/// Alternates between the "trigger" and "triggerDesno" triggers on the three settings buttons,
	/// flipping isButtonsDown each time.
	/// </summary>
	private void DugmiciLevoAnimacija()
	{
		GameObject btnMusic = GameObject.Find("MainScena/Buttons/DugmiciDesno/btnMusic");
		GameObject btnSound = GameObject.Find("MainScena/Buttons/DugmiciDesno/btnSound");
		GameObject btnAbout = GameObject.Find("MainScena/Buttons/DugmiciDesno/btnAbout");
		if (isButtonsDown == 0)
		{
			btnMusic.GetComponent<Animator>().SetTrigger("trigger");
			btnSound.GetComponent<Animator>().SetTrigger("trigger");
			btnAbout.GetComponent<Animator>().SetTrigger("trigger");
			isButtonsDown = 1;
		}
		else
		{
			btnMusic.GetComponent<Animator>().SetTrigger("triggerDesno");
			btnSound.GetComponent<Animator>().SetTrigger("triggerDesno");
			btnAbout.GetComponent<Animator>().SetTrigger("triggerDesno");
			isButtonsDown = 0;
		}
	}

	/// <summary>
	/// Places and plays the particle effect for the current character. index 0 selects by makeUpDeo
	/// and index 1 by komadOdece. The first matching branch wins and nothing plays if none match;
	/// for example, character 0 with index 1 and komadOdece 5 plays at (-0.85, -4.3).
	/// </summary>
	private void PlayEfects(int index)
	{
		if (redBrojLika == 0)
		{
			if (makeUpDeo == 2 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(0.11f, -2.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 3 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(0.11f, -2.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 4 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(0.11f, -2.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 5 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(0.11f, -2.3f);
				efekti.Play();
			}
			else if (komadOdece == 5 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.85f, -4.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 1 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.85f, -4.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 6 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(0.16f, -4.95f);
				efekti.Play();
			}
			else if (komadOdece == 0 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0.24f, 1.45f);
				efekti.Play();
			}
			else if (komadOdece == 1 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0f, 3f);
				efekti.Play();
			}
			else if (komadOdece == 3 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0f, 3f);
				efekti.Play();
			}
			else if (komadOdece == 2 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.05f, 0f);
				efekti.Play();
			}
			else if (komadOdece == 4 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
				efekti.Play();
			}
			else if (komadOdece == 6 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
				efekti.Play();
			}
		}
		else if (redBrojLika == 1)
		{
			if (makeUpDeo == 2 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
				efekti.Play();
			}
			else if (makeUpDeo == 3 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
				efekti.Play();
			}
			else if (makeUpDeo == 4 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
				efekti.Play();
			}
			else if (makeUpDeo == 5 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
				efekti.Play();
			}
			else if (komadOdece == 5 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0.8f, -4.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 1 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(0.8f, -4.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 6 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.35f, -4.95f);
				efekti.Play();
			}
			else if (komadOdece == 0 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.4f, 2.1f);
				efekti.Play();
			}
			else if (komadOdece == 1 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0f, 3f);
				efekti.Play();
			}
			else if (komadOdece == 3 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0f, 3f);
				efekti.Play();
			}
			else if (komadOdece == 2 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.05f, 0f);
				efekti.Play();
			}
			else if (komadOdece == 4 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
				efekti.Play();
			}
			else if (komadOdece == 6 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
				efekti.Play();
			}
		}
		else if (redBrojLika == 2)
		{
			if (makeUpDeo == 2 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(0.11f, -2.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 3 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.74f, -1.4f);
				efekti.Play();
			}
			else if (makeUpDeo == 4 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.74f, -1.4f);
				efekti.Play();
			}
			else if (makeUpDeo == 5 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.74f, -1.4f);
				efekti.Play();
			}
			else if (komadOdece == 5 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.85f, -4.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.85f, -4.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 6 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(0.16f, -4.95f);
				efekti.Play();
			}
			else if (komadOdece == 0 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.5f, 1.93f);
				efekti.Play();
			}
			else if (komadOdece == 1 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0f, 3f);
				efekti.Play();
			}
			else if (komadOdece == 3 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0f, 3f);
				efekti.Play();
			}
			else if (komadOdece == 2 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.05f, 0f);
				efekti.Play();
			}
			else if (komadOdece == 4 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
				efekti.Play();
			}
			else if (komadOdece == 6 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
				efekti.Play();
			}
		}
		else if (redBrojLika == 3)
		{
			if (makeUpDeo == 2 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
				efekti.Play();
			}
			else if (makeUpDeo == 3 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
				efekti.Play();
			}
			else if (makeUpDeo == 4 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
				efekti.Play();
			}
			else if (makeUpDeo == 5 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
				efekti.Play();
			}
			else if (komadOdece == 5 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0.8f, -4.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 1 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(0.8f, -4.3f);
				efekti.Play();
			}
			else if (makeUpDeo == 6 && index == 0)
			{
				efekti.transform.localPosition = new Vector3(-0.35f, -4.95f);
				efekti.Play();
			}
			else if (komadOdece == 0 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.4f, 2.1f);
				efekti.Play();
			}
			else if (komadOdece == 1 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0f, 3f);
				efekti.Play();
			}
			else if (komadOdece == 3 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(0f, 3f);
				efekti.Play();
			}
			else if (komadOdece == 2 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.05f, 0f);
				efekti.Play();
			}
			else if (komadOdece == 4 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
				efekti.Play();
			}
			else if (komadOdece == 6 && index == 1)
			{
				efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
				efekti.Play();
			}
		}
	}

	/// <summary>
	/// The lock overlay is shown and hidden together with the item panel.
	/// </summary>
	private void ShowLocks(bool show)
	{
		katanac.gameObject.SetActive(show);
	}

	/// <summary>
	/// Slot i holds the object at path "Button(i+1)", because category buttons are named from 1.
	/// GameObject.Find returns null for a missing path, so those slots stay null.
	/// </summary>
	private GameObject[] ButtonsCategories()
	{
		GameObject[] buttons = new GameObject[categoryHolder.childCount];
		for (int i = 0; i < categoryHolder.childCount; i++)
		{
			try
			{
				buttons[i] = GameObject.Find("Canvas/Panel/Scroll View/CategoryHolder/Button" + (i + 1));
			}
			catch
			{
			}
		}
		return buttons;
	}

	private void ResetAktivnihDugmica()
	{
		dressUpTeksture[redBrojLika].ResetButtons(101);
	}

	/// <summary>
	/// Gives the active sprite to the button at activeIndex and the normal sprite to every other
	/// visible button. An index with no button, such as 101, clears every highlight. Null or
	/// inactive buttons are left unchanged.
	/// </summary>
	private void SetButtonState(int activeIndex)
	{
		GameObject[] buttons = ButtonsCategories();
		for (int i = 0; i < categoryHolder.childCount; i++)
		{
			if (buttons[i] == null)
			{
				continue;
			}
			if (i == activeIndex)
			{
				if (buttons[i].activeInHierarchy)
				{
					buttons[i].GetComponent<Image>().sprite = imgActive;
				}
			}
			else if (buttons[i].activeInHierarchy)
			{
				buttons[i].GetComponent<Image>().sprite = imgNormal;
			}
		}
	}

	/// <summary>
	/// In dress mode the item number is the zero-based element index plus one, so element 0 applies
	/// item 1. Stopping HideElements keeps the panel open after a pick.
	/// </summary>
	public void onBtnElemClick(int index)
	{
		if (isDressUpButtons == 0)
		{
			DressUpCharacter(index + 1, firstClick: true);
		}
		else
		{
			menjajPozadinu.SetBackground(index);
			dressUpTeksture[redBrojLika].SetBtnElemBackground(index);
		}
		voice.PlaySoundKlik();
		kliknutiElement = index;
		StopCoroutine("HideElements");
		stopiranaSlideAnimacija = true;
	}

	/// <summary>
	/// The first click on a category highlights it, shows the panel and locks, sets every other
	/// flag to true and flips its own to false. A second click on the same category takes the else
	/// branch: all flags go back to true and the panel closes. Both paths set the category, refresh
	/// the icons and restart the five-second hide timer.
	/// </summary>
	public void onBtnCategoryClick(int index)
	{
		// The item list is scrolled back to 0 for each new category.
		scrollbarElem.value = 0f;
		isDressUpButtons = 0;
		ResetAktivnihDugmica();
		if (dressUpBtnStatus[index])
		{
			SetButtonState(index);
			elementi.gameObject.SetActive(value: true);
			ShowLocks(show: true);
			for (int i = 0; i < categoryHolder.childCount; i++)
			{
				if (index != i)
				{
					dressUpBtnStatus[i] = true;
					continue;
				}
				dressUpBtnStatus[index] = !dressUpBtnStatus[index];
			}
		}
		else
		{
			for (int j = 0; j < categoryHolder.childCount; j++)
			{
				dressUpBtnStatus[j] = true;
			}
			SetButtonState(101);
			elementi.gameObject.SetActive(value: false);
			ShowLocks(show: false);
		}
		btnPoz = true;
		komadOdece = index;
		voice.PlaySoundKlik();
		ShowIcons(0);
		buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp1");
		StopCoroutine("HideElements");
		StartCoroutine("HideElements");
		stopiranaSlideAnimacija = false;
	}

	/// <summary>
	/// Switches element clicks to background mode and toggles the panel through btnPoz. Index 14
	/// highlights the button named Button15. The fixed loop of 14 means categoryHolder needs at
	/// least 14 children, otherwise the status array is too short.
	/// </summary>
	public void ClickChangeBackground()
	{
		isDressUpButtons = 2;
		dressUpTeksture[0].ResetButtons(7);
		voice.PlaySoundKlik();
		if (btnPoz)
		{
			SetButtonState(14);
			elementi.gameObject.SetActive(value: true);
			ShowLocks(show: true);
		}
		else
		{
			elementi.gameObject.SetActive(value: false);
			ShowLocks(show: false);
		}
		btnPoz = !btnPoz;
		for (int i = 0; i < 14; i++)
		{
			dressUpBtnStatus[i] = true;
		}
		ShowIcons(1);
		itemsScript.RemoveLocks();
		buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnPozadina");
		StopCoroutine("HideElements");
		StartCoroutine("HideElements");
		stopiranaSlideAnimacija = false;
	}

	/// <summary>
	/// Cancels the pending auto-hide only once; later calls do nothing until a category or
	/// background click restarts it.
	/// </summary>
	public void StopAnimHideElements()
	{
		if (!stopiranaSlideAnimacija)
		{
			StopCoroutine("HideElements");
			stopiranaSlideAnimacija = true;
		}
	}

	/// <summary>
	/// Started and stopped by name so the string-based StopCoroutine calls can cancel it. After 5 s
	/// it hides the panel and locks, resets the first 14 category flags and btnPoz, and clears the
	/// highlight.
	/// </summary>
	private IEnumerator HideElements()
	{
		yield return new WaitForSeconds(5f);
		elementi.gameObject.SetActive(value: false);
		ShowLocks(show: false);
		int i = 0;
		while (i < 14)
		{
			dressUpBtnStatus[i] = true;
			i++;
		}
		btnPoz = true;
		SetButtonState(101);
	}

	/// <summary>
	/// Starts the character's voice line, then waits until half a second before the clip ends.
	/// Nothing follows the wait, so the coroutine simply ends; the three below work the same way.
	/// </summary>
	private IEnumerator DinahTalk()
	{
		voice.DinahPrica();
		AudioSource audioSourceDinah = GameObject.Find("Scena1/Character1").GetComponent<AudioSource>();
		yield return new WaitForSeconds(audioSourceDinah.clip.length - 0.5f);
	}

	private IEnumerator AriaTalk()
	{
		voice.AriaPrica();
		AudioSource audioSourceAria = GameObject.Find("Scena2/Character2").GetComponent<AudioSource>();
		yield return new WaitForSeconds(audioSourceAria.clip.length - 0.5f);
	}

	private IEnumerator PhilipTalk()
	{
		voice.PhilipPrica();
		AudioSource audioSourcePhilip = GameObject.Find("Scena3/Character3").GetComponent<AudioSource>();
		yield return new WaitForSeconds(audioSourcePhilip.clip.length - 0.5f);
	}

	private IEnumerator Character4Talk()
	{
		voice.Character4Prica();
		AudioSource audioSourceCharacter4 = GameObject.Find("Scena4/Character4").GetComponent<AudioSource>();
		yield return new WaitForSeconds(audioSourceCharacter4.clip.length - 0.5f);
	}

	private void KontrolaPricanja(bool active)
	{
	}

	/// <summary>
	/// Unloads unused assets, waits one second, collapses the right-hand menu and loads the
	/// "Loading" scene with the legacy Application.LoadLevel.
	/// </summary>
	private IEnumerator PovratakNaGlavnu()
	{
		Resources.UnloadUnusedAssets();
		yield return new WaitForSeconds(1f);
		DugmiciDesnoReset();
		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// Item buttons sit at zero-based paths "Button{i}/Image{i}", unlike the category buttons.
	/// Button i gets sprite i of the loaded sheet, and the sheet is loaded again for each button. A
	/// missing sprite index throws inside the try, is logged, and leaves that icon unchanged.
	/// </summary>
	private void ShowIcons(int index)
	{
		string buttonsPath = string.Empty;
		GameObject[] icons = new GameObject[elementi.childCount];
		if (index == 0)
		{
			buttonsPath = "Canvas/Panel/ScrollViewElementi/Elementi/";
			string iconPath = GetIconPath();
			int i = 0;
			while (i < elementi.childCount)
			{
				icons[i] = GameObject.Find(buttonsPath + "Button" + i + "/Image" + i);
				if (icons[i])
				{
					try
					{
						Sprite[] sprites = Resources.LoadAll<Sprite>(iconPath);
						icons[i].GetComponent<Image>().sprite = sprites[i];
					}
					catch
					{
						Debug.LogError("Greska prilikom postavljanja ikonica.");
					}
				}
				i++;
			}
			// Lets the shop script update lock state for this character after the clothing icons
			// change.
			itemsScript.CheckIsUnlock(redBrojLika);
		}
		else
		{
			buttonsPath = "Canvas/Panel/ScrollViewElementi/Elementi/";
			string path = "Ikone/Pozadine";
			for (int i = 0; i < elementi.childCount; i++)
			{
				icons[i] = GameObject.Find(buttonsPath + "Button" + i + "/Image" + i);
				if (icons[i])
				{
					try
					{
						Sprite[] sprites = Resources.LoadAll<Sprite>(path);
						icons[i].GetComponent<Image>().sprite = sprites[i];
					}
					catch
					{
						Debug.LogError("Greska prilikom postavljanja ikonica pozadine.");
					}
				}
			}
		}
	}

	/// <summary>
	/// komadOdece indexes this 14-entry table; for example, 9 gives "Ikone/Character0/Kosa".
	/// Entries 8, 10 and 12 hold "-----", and a value of 14 or more throws. The folder is
	/// Character0 for every character.
	/// </summary>
	private string GetIconPath()
	{
		string[] kategorije = new string[14]
		{
			"Haljine",
			"Majice",
			"Suknje",
			"Pantalone",
			"Rukavice",
			"Carape",
			"Cipele",
			"Dodaci",
			"-----",
			"Kosa",
			"-----",
			"Naocare",
			"-----",
			"Ogrlice"
		};
		return "Ikone/Character0/" + kategorije[komadOdece];
	}

	/// <summary>
	/// Alternates the "dole" and "gore" triggers on the three choose-menu buttons, flipping the
	/// static settingsDole each time.
	/// </summary>
	private void DugmiciSettingsAnimacija()
	{
		GameObject btnSounds = GameObject.Find("MenuChoose/Dugmici/DugmiciDesno/btnSounds");
		GameObject btnLike = GameObject.Find("MenuChoose/Dugmici/DugmiciDesno/btnLike");
		GameObject btnAbout = GameObject.Find("MenuChoose/Dugmici/DugmiciDesno/btnAbout");
		if (settingsDole == 0)
		{
			btnSounds.GetComponent<Animator>().SetTrigger("dole");
			btnLike.GetComponent<Animator>().SetTrigger("dole");
			btnAbout.GetComponent<Animator>().SetTrigger("dole");
			settingsDole = 1;
		}
		else
		{
			btnSounds.GetComponent<Animator>().SetTrigger("gore");
			btnLike.GetComponent<Animator>().SetTrigger("gore");
			btnAbout.GetComponent<Animator>().SetTrigger("gore");
			settingsDole = 0;
		}
	}

	/// <summary>
	/// Alternates show and hide on ostaliHolder and records the result in buttonsDole, which
	/// btnPozadina checks.
	/// </summary>
	private void DugmiciDesnoAnimacija()
	{
		GameObject ostaliHolder = GameObject.Find("MainScena/Buttons/btnDesno/ostliHolder");
		if (buttonsDole == 0)
		{
			ostaliHolder.GetComponent<Animator>().SetTrigger("show");
			buttonsDole = 1;
		}
		else
		{
			ostaliHolder.GetComponent<Animator>().SetTrigger("hide");
			buttonsDole = 0;
		}
	}

	/// <summary>
	/// Hides the holder only if it is shown, leaving buttonsDole at 0 either way.
	/// </summary>
	private void DugmiciDesnoReset()
	{
		GameObject ostaliHolder = GameObject.Find("MainScena/Buttons/btnDesno/ostliHolder");
		if (buttonsDole == 1)
		{
			ostaliHolder.GetComponent<Animator>().SetTrigger("hide");
			buttonsDole = 0;
		}
	}

	/// <summary>
	/// Draws an item for every category except the last, which the childCount - 1 bound leaves out.
	/// Unlocked categories draw from 1 to elementi.childCount - 1, because the integer upper bound
	/// of Random.Range is excluded; locked ones draw from 1 to 3. With 10 elements, an unlocked
	/// category gets 1..9.
	/// </summary>
	private IEnumerator Shuffle()
	{
		efekti.Play();
		int[] random = new int[categoryHolder.childCount];
		for (int i = 0; i < categoryHolder.childCount - 1; i++)
		{
			if (itemsScript.IsUnlocked(redBrojLika, i))
			{
				random[i] = Random.Range(1, elementi.childCount);
			}
			else
			{
				random[i] = Random.Range(1, 4);
			}
		}
		for (int j = 0; j < categoryHolder.childCount - 1; j++)
		{
			// Categories 3, 7, 8, 10 and 12 are drawn but not applied; the others change 0.1 s
			// apart.
			if (j != 8 && j != 10 && j != 12 && j != 7 && j != 3)
			{
				dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, j, random[j], true);
				yield return new WaitForSeconds(0.1f);
			}
		}
		menjajPozadinu.Promeni(true);
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Enlarges and moves the character first, then opens the photo menus one tenth of a second
	/// later.
	/// </summary>
	private IEnumerator StartPhotoSeassion()
	{
		vilaPlay.transform.localPosition = new Vector3(0f, 2f, -3f);
		vilaPlay.transform.localScale = new Vector3(2f, 2f, 1f);
		yield return new WaitForSeconds(0.1f);
		menuSlikanje.SetActive(value: true);
		slikanje.SetActive(value: true);
	}

	/// <summary>
	/// Needs an Animation component with a "DugmeAnim" clip. Names containing "btn" play at speed 1
	/// and "elem" at 0.75; a name containing both ends up at 0.75.
	/// </summary>
	private void AnimateButton(GameObject btn)
	{
		if (btn.name.Contains("btn"))
		{
			btn.GetComponent<Animation>()["DugmeAnim"].speed = 1f;
			btn.GetComponent<Animation>().Play("DugmeAnim");
		}
		if (btn.name.Contains("elem"))
		{
			btn.GetComponent<Animation>()["DugmeAnim"].speed = 0.75f;
			btn.GetComponent<Animation>().Play("DugmeAnim");
		}
	}

	private void AnimateButtonManji(GameObject btn)
	{
		if (btn.name.Contains("btn"))
		{
			btn.GetComponent<Animation>()["Dugme"].speed = 1f;
			btn.GetComponent<Animation>().Play("Dugme");
		}
	}

	/// <summary>
	/// Casts up to 30 units and returns the name of the hit transform, or an empty string when
	/// nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 screenPoint)
	{
		RaycastHit hitInfo;
		Ray ray = Camera.main.ScreenPointToRay(screenPoint + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hitInfo, 30f))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Applies the item to the current category. The report joins category and item with no
	/// separator: category 2, item 5 gives "elem25".
	/// </summary>
	public void DressUpCharacter(int brOdece, bool firstClick)
	{
		dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, brOdece, false);
		buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem" + komadOdece + brOdece);
	}

	/// <summary>
	/// Shows a rewarded video only when one is available; otherwise the click does nothing.
	/// </summary>
	public void btnClickUnlockAll()
	{
		bool imaVideo = AD_tools2.DaLiImaVideo();
		if (imaVideo)
		{
			Debug.Log("Prikazi video reklamu");
			ad_tools2.PrikaziRewardVideo();
		}
	}

	/// <summary>
	/// Dispatches on the collider name. Branches that animate look up rez, so they depend on Update
	/// having stored this click's name just before.
	/// </summary>
	public void ButtonClickEvent(string name, bool firstClick)
	{
		switch (name)
		{
		case "btnMenu":
			AnimateButton(GameObject.Find(rez));
			DugmiciDesnoAnimacija();
			voice.PlaySoundKlik();
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMenu");
			break;
		case "btnHome":
			AnimateButtonManji(GameObject.Find(rez));
			voice.PlaySoundKlik();
			StartCoroutine(PovratakNaGlavnu());
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnHome");
			break;
		case "btnPozadina":
			// Only works while the right-hand menu is shown and neither the choose menu nor the
			// photo menu is open.
			if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf && buttonsDole == 1)
			{
				menjajPozadinu.Promeni(false);
				voice.PlaySoundKlik();
				buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnPozadina");
			}
			break;
		case "btnSave":
			StopCoroutine("HideElements");
			if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf)
			{
				Debug.Log("Screenshot");
				// btnSave allows ads on the final screen; btnFinish shows an interstitial and then
				// sets this to false. Both open ZadnjiEkran and report "btnSave".
				canShowAds = true;
				ZadnjiEkran.SetActive(value: true);
				voice.PlaySoundKlik();
				buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnSave");
			}
			break;
		case "btnKamera":
			if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf)
			{
				AnimateButtonManji(GameObject.Find(rez));
				MenuChoose.SetActive(value: true);
				// Moves the button block up while the choose menu is open; every close path puts
				// it back at (0, -25, -3).
				dugmiciSvi.transform.localPosition = new Vector3(0f, 40f, 0f);
				buttonsCategories.SetActive(value: false);
				voice.PlaySoundKlik();
				buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnKamera");
			}
			break;
		case "btnCloseMenuChoose":
			MenuChoose.SetActive(value: false);
			voice.PlaySoundKlik();
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeCloseMenuChoose");
			dugmiciSvi.transform.localPosition = new Vector3(0f, -25f, -3f);
			buttonsCategories.SetActive(value: true);
			break;
		case "btnTakePhoto":
			AnimateButton(GameObject.Find(rez));
			menuSlikanje.SetActive(value: true);
			slikanje.SetActive(value: true);
			MenuChoose.SetActive(value: false);
			voice.PlaySoundKlik();
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnTakePhoto");
			break;
		case "btnLoadPhoto":
			AnimateButton(GameObject.Find(rez));
			menuSlikanje.SetActive(value: true);
			ucitajSliku.SetActive(value: true);
			MenuChoose.SetActive(value: false);
			voice.PlaySoundKlik();
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnLoadPhoto");
			break;
		case "Character1":
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character1");
			break;
		case "Character2":
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character2");
			break;
		case "Character3":
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character3");
			break;
		case "Character4":
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character4");
			break;
		case "btnRate":
			voice.PlaySoundKlik();
			btnRateUs();
			AnimateButtonManji(GameObject.Find(rez));
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnRate");
			break;
		case "btnShareGame":
			voice.PlaySoundKlik();
			AnimateButtonManji(GameObject.Find(rez));
			komunikacija.SendMessage("Share", string.Empty);
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnShareGame");
			break;
		case "btnCloseShopDialogSP":
			Camera.main.transform.localPosition = new Vector3(0f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
			shopDialog.SetActive(value: false);
			buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnCloseShopDialogSP");
			break;
		case "btnSettings":
			AnimateButtonManji(GameObject.Find(rez));
			voice.PlaySoundKlik();
			DugmiciLevoAnimacija();
			break;
		case "btnShuffle":
			AnimateButtonManji(GameObject.Find(rez));
			voice.PlaySoundKlik();
			StartCoroutine(Shuffle());
			break;
		case "btnCloseMoreGames":
			Camera.main.transform.localPosition = new Vector3(0f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
			// Along with resetting x, the camera's orthographic size goes back to 14.
			Camera.main.orthographicSize = 14f;
			voice.PlaySoundKlik();
			buttonsCategories.SetActive(value: true);
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
			break;
		case "btnPoz1":
			voice.PlaySoundKlik();
			menjajPozadinu.SetBackground(1);
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
			break;
		case "btnPoz2":
			voice.PlaySoundKlik();
			menjajPozadinu.SetBackground(2);
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
			break;
		case "btnPoz3":
			voice.PlaySoundKlik();
			menjajPozadinu.SetBackground(3);
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
			break;
		case "btnPoz4":
			voice.PlaySoundKlik();
			menjajPozadinu.SetBackground(4);
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
			break;
		case "btnPoz5":
			voice.PlaySoundKlik();
			menjajPozadinu.SetBackground(5);
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
			break;
		case "btnPoz6":
			voice.PlaySoundKlik();
			menjajPozadinu.SetBackground(6);
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
			break;
		// The ON and OFF buttons call the same toggle, because MusicControl decides the new state
		// from PlayerPrefs. Only the ON variants report the click.
		case "btnMusicON":
			AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnMusic"));
			voice.PlaySoundKlik();
			MusicControl();
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
			break;
		case "btnMusicOFF":
			AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnMusic"));
			voice.PlaySoundKlik();
			MusicControl();
			break;
		case "btnSoundON":
			AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnSound"));
			voice.PlaySoundKlik();
			SoundControl();
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
			break;
		case "btnSoundOFF":
			AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnSound"));
			voice.PlaySoundKlik();
			SoundControl();
			break;
		case "btnMoreGames":
			StopCoroutine("HideElements");
			try
			{
				Application.OpenURL(GlavnaBiranje.linkMoreGames);
			}
			catch
			{
				Debug.LogError("Greska more games");
				// A failed OpenURL breaks out here, so the animation, the report and the click
				// sound are skipped.
				break;
			}
			AnimateButtonManji(GameObject.Find(rez));
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
			voice.PlaySoundKlik();
			break;
		case "btnAbout":
			StopCoroutine("HideElements");
			voice.PlaySoundKlik();
			buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***btnAbout");
			AnimateButton(GameObject.Find(rez));
			// Disables the right-hand colliders after 0.3 s and blocks the banner while the about
			// dialog is open. btnCloseAbout, Escape and CloseDialogEvent reverse this.
			StartCoroutine(ButtonsColliderState(active: false));
			AD_tools2.HideBanner();
			AD_tools2.canShowBanner = false;
			aboutDialog.SetActive(value: true);
			break;
		case "btnCloseAbout":
			AD_tools2.ShowBanner();
			voice.PlaySoundKlik();
			// This close path resets the camera's y, while the shop and more-games paths reset x.
			Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, 0f, Camera.main.transform.localPosition.z);
			aboutDialog.SetActive(value: false);
			StartCoroutine(ButtonsColliderState(active: true));
			break;
		case "btnFinish":
			StopCoroutine("HideElements");
			if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf)
			{
				Debug.Log("Screenshot");
				voice.PlaySoundKlik();
				buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnSave");
				Debug.Log("------> REKLAMA NA BUTTON FINISH");
				AD_tools2.showInterstitial("GameOver_A");
				canShowAds = false;
				ZadnjiEkran.SetActive(value: true);
			}
			break;
		}
	}
}
