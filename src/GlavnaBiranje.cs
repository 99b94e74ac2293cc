/*
 * Runs a menu scene where four character pages sit in a horizontal scroll view whose Scrollbar
 * value snaps to the stops 0, 0.33, 0.66 and 1. Awake restores the music and sound toggles from
 * PlayerPrefs, Start shows the banner and blocks character clicks, and LateUpdate slides the bar
 * from 1 to 0 before turning animators, audio and clicks back on. Update closes the topmost dialog
 * on Escape, eases the bar to the nearest stop after a swipe, and on pointer release raycasts into
 * 3D button colliders, dispatching by collider name. Character clicks store the chosen index in
 * ButtonManager, request an interstitial and load the Loading scene after a delay.
 */
using System;
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class GlavnaBiranje : MonoBehaviour
{
    public Transform swapCollider;
    /// <summary>
    /// Static targets for Application.OpenURL in btnRateUs, btnMoreGames and btnSite, shared by
    /// every instance of this component.
    /// </summary>
    public static string linkRateUs = "market://details?id=com.example.wedding";
    public static string linkMoreGames = "market://search?q=pub:ExampleGamesStudio";
    public static string linkSite = "https://www.facebook.com/ExampleGamesStudioPage";
    /// <summary>
    /// Unlike the other three, this one is not opened directly but passed as the argument of the
    /// FaceLike message sent to komunikacija.
    /// </summary>
    public static string linkFB = "https://www.facebook.com/ExampleGamesStudioPage";
    public GameObject quitDialog;
    public GameObject shopDialog;
    /// <summary>
    /// Plays the click sound and the four character introductions and stops them; StopIntroduceAll
    /// and OnSliderChange rely on its per-character stop methods.
    /// </summary>
    public Sound soundHome;
    public GameObject allButtons;
    /// <summary>
    /// Receives a "ButtonClick" message for almost every press, with a label of the form
    /// "Scene***Button".
    /// </summary>
    public DugmiciKomunikacija buttonsFlurry;
    public GameObject aboutDialog;
    public GameObject homeSound;
    /// <summary>
    /// Target of the Share and FaceLike messages sent by name through SendMessage.
    /// </summary>
    public GameObject komunikacija;
    /// <summary>
    /// Static unlock flags mirrored to the PlayerPrefs keys Otkljucan2 and Otkljucan3; they become
    /// true only when the stored string equals the marker written by Kupljen1, Kupljen2 and
    /// OtkljucajSve.
    /// </summary>
    public static bool unlocked2 = false;
    public static bool unlocked3 = false;
    public GameObject katanac2;
    public GameObject katanac3;
    public GameObject unlockAllDugme;
    /// <summary>
    /// Story audio sources whose volume is set in Awake only, to 0.9 when the sound preference is 1
    /// and to 0 otherwise.
    /// </summary>
    public AudioSource prica1;
    public AudioSource prica2;
    public AudioSource prica3;
    public AudioSource prica4;
    /// <summary>
    /// Static value set to "ScenaPlay" by MyLoadLevel just before a scene load; nothing in this
    /// class reads it back.
    /// </summary>
    public static string loadingScene;
    /// <summary>
    /// Page indicators indexed 0 to 3 to match the four scroll stops; BtnK1 to BtnK4 and
    /// OnSliderChange keep exactly one of them active, so the array needs at least four entries.
    /// </summary>
    public GameObject[] kruzici;
    /// <summary>
    /// Two-state flag for the settings button group: 0 means the buttons are in their starting
    /// place, 1 means the "trigger" animation has moved them.
    /// </summary>
    private int isButtonsDown = 0;
    /// <summary>
    /// Cached music (zvuk) and sound preferences read in Awake; 1 means on, any other value off.
    /// </summary>
    private int zvuk;
    private int sound;
    /// <summary>
    /// Entry gates for OnSliderChange: entering a page clears its own flag and arms its neighbours,
    /// so each page's actions run once per arrival. Page 2 starts armed because the intro slide in
    /// LateUpdate ends on page 1, whose indicator it lights itself.
    /// </summary>
    private bool canEnterPage1 = false;
    private bool canEnterPage2 = true;
    private bool canEnterPage3 = false;
    private bool canEnterPage4 = false;
    /// <summary>
    /// True while the intro slide in LateUpdate runs; OnSliderChange ignores all scroll changes
    /// until it turns false.
    /// </summary>
    private bool startingSlider = true;
    /// <summary>
    /// Set on pointer release so Update keeps easing the bar toward a stop each frame until it
    /// lands or a new press cancels it.
    /// </summary>
    private bool mouseUpCharacter = false;
    /// <summary>
    /// Set in Start and cleared after one check in IntroduceDinah, so the rate-dialog check runs at
    /// most once per scene load.
    /// </summary>
    private bool showAdds = false;
    private bool musicEnabled = true;
    private bool soundEnabled = true;
    private bool facingRight = true;
    /// <summary>
    /// Progress of the intro slide from 0 to 1; it grows by deltaTime / 1.5 per frame, so the slide
    /// takes about 1.5 seconds.
    /// </summary>
    private float time;
    public GameObject musicON;
    public GameObject musicOFF;
    public GameObject soundON;
    public GameObject soundOFF;
    public GameObject rateDialog;
    /// <summary>
    /// UI raycaster of the character buttons; disabling it blocks character clicks while the intro
    /// slide runs or a dialog is open.
    /// </summary>
    public GraphicRaycaster charactersCollider;
    /// <summary>
    /// Name of the object the last release raycast hit, or an empty string on a miss.
    /// </summary>
    private string rez = string.Empty;
    /// <summary>
    /// Count and radius used by PostaviPoziciju to place points on a circle.
    /// </summary>
    private int brojLikova = 4;
    private int udaljenostOdCentra = 4;
    /// <summary>
    /// Screen x of the last press and release; Update treats a difference above 3 pixels as a
    /// swipe.
    /// </summary>
    private float mouseDown;
    private float mouseUp;
    private AD_tools2 ad_tools2;
    /// <summary>
    /// Four local x slots 400 units apart, assigned to the character buttons by
    /// StartCharacterPositions.
    /// </summary>
    private float[] likoviPozicija = { -600, -200, 200, 600 };
    /// <summary>
    /// Cleared when a release lands on a 3D button or a dialog closes, so the Character*Click
    /// handlers ignore that touch; the next release or Escape sets it back to true.
    /// </summary>
    private bool canClickOnCharacter = true;
    /// <summary>
    /// Hierarchy paths for GameObject.Find in DugmiciLevoAnimacija and DugmiciLevoReset; renaming
    /// these objects in the scene breaks those lookups.
    /// </summary>
    string btnMusicPath = "Canvas/Buttons/DugmiciDesno/btnMusic";
    string btnSoundPath = "Canvas/Buttons/DugmiciDesno/btnSound";
    string btnAboutPath = "Canvas/Buttons/DugmiciDesno/btnAbout";

    private static Dictionary<string, int> av;


    void OnEnable()
    {
        OtkljucajSve();
        // The ad helper is found by object name, so the scene must hold an object with that exact
        // name carrying AD_tools2, or this throws.
        ad_tools2 = GameObject.Find("Chartboost").GetComponent<AD_tools2>();

        /*
        // Skaliranje pozadine u zavisnosti od
        // velicine ekrana.
        */

        GameObject background = GameObject.Find("Background");
        // Aspect is width over height, below 1 in portrait. The checks run in order, so a later
        // match overrides an earlier one: ratio 0.75 first gets 1.75, then 1.95. A ratio from 0.6
        // to 0.63 matches none and keeps the scale already set.
        float ratio = Camera.main.aspect;
        if (ratio > 0.63)
        {
            
            background.transform.localScale = new Vector3(1.75f, 1.75f, 1f);
        }

        if (ratio > 0.7)
        {
            background.transform.localScale = new Vector3(1.95f, 1.95f, 1f);
        }

        if (ratio < 0.6)
        {
            background.transform.localScale = new Vector3(1.47f, 1.47f, 1f);
        }
    }


    // Use this for initialization
    void Awake()
    {

        // Only the exact marker string restores an unlock; a missing key or any other value, such
        // as the empty string ZakljucajSve writes, leaves the flag as it was.
        if (PlayerPrefs.HasKey("Otkljucan2") && PlayerPrefs.GetString("Otkljucan2") == "aaaaa")
        {
            unlocked2 = true;
        }

        if (PlayerPrefs.HasKey("Otkljucan3") && PlayerPrefs.GetString("Otkljucan3") == "aaaaa")
        {
            unlocked3 = true;
        }

        if (unlocked2 == true && unlocked3 == true)
        {

        }

        // Writes the default of 1 when the key is missing, so the HasKey check that follows always
        // passes and sound is always read from prefs.
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 1);
        }

        if (PlayerPrefs.HasKey("sound"))
        {
            sound = PlayerPrefs.GetInt("sound");
        }

        // Only the value 1 counts as on: it shows the ON icon and sets the story volume to 0.9.
        // Any other stored value mutes all four stories.
        if (sound == 1)
        {

            soundON.SetActive(true);
            soundOFF.SetActive(false);

            prica1.volume = 0.9f;
            prica2.volume = 0.9f;
            prica3.volume = 0.9f;
            prica4.volume = 0.9f;

        }
        else
        {
            soundON.SetActive(false);
            soundOFF.SetActive(true);

            prica1.volume = 0f;
            prica2.volume = 0f;
            prica3.volume = 0f;
            prica4.volume = 0f;

        }

        //////////Music

        if (!PlayerPrefs.HasKey("zvuk"))
        {
            // Same defaulting as for sound: missing means on, so a first launch starts with the
            // menu music playing.
            PlayerPrefs.SetInt("zvuk", 1);
        }

        if (PlayerPrefs.HasKey("zvuk"))
        {
            zvuk = PlayerPrefs.GetInt("zvuk");
        }

        // Music on activates homeSound and also enables its AudioSource component, since
        // activating the object alone would leave a disabled source silent.
        if (zvuk == 1)
        {
            musicON.SetActive(true);
            musicOFF.SetActive(false);
            homeSound.SetActive(true);
            homeSound.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            musicOFF.SetActive(true);
            musicON.SetActive(false);
            homeSound.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Tells the ad helper which part of the game is active and allows banners again, since the
        // character clicks clear canShowBanner before leaving.
        AD_tools2.aktivan_deo_igre = "mainmenu";
        AD_tools2.canShowBanner = true;
        if (zvuk == 1)
        {
            homeSound.SetActive(true);
            homeSound.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            homeSound.SetActive(false);
        }

        // Blocks character clicks until LateUpdate finishes the intro slide and enables the
        // raycaster again.
        charactersCollider.enabled = false;
        startingSlider = true;

        showAdds = true;
        AD_tools2.ShowBanner();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // While the intro runs, every animator and audio source under the character holder is
        // disabled again each frame. The bar value is Lerp(1, 0, time), so time 0.5 gives 0.5.
        // Lerp clamps time, so once time reaches 1 the value is exactly 0 and the equality check
        // below can end the intro.
        if (startingSlider == true)
        {
            string slider = "Characters/Holder/ScrollRect/Scrollbar";
            string characters = "Characters/Holder/ScrollRect/Holder";
            Scrollbar myScroll = GameObject.Find(slider).GetComponent<Scrollbar>();
            AudioSource[] audios = GameObject.Find(characters).GetComponentsInChildren<AudioSource>();
            Animator[] animators = GameObject.Find(characters).GetComponentsInChildren<Animator>();

            foreach (Animator anim in animators)
            {
                anim.enabled = false;
            }

            foreach (AudioSource audioSource in audios)
            {
                audioSource.enabled = false;
            }

            myScroll.numberOfSteps = 1;
            myScroll.value = Mathf.Lerp(1f, 0f, time);
            // time stops growing once it reaches 1; IntroduceDinah reads time >= 1 to tell whether
            // the intro has finished.
            if (time < 1)
            {
                time = time + Time.deltaTime / 1.5f;
            }
            if (myScroll.value == 0f)
            {
                startingSlider = false;
                myScroll.numberOfSteps = 1;
                foreach (AudioSource audioSource in audios)
                {
                    audioSource.enabled = true;
                }
                foreach (Animator anim in animators)
                {
                    anim.enabled = true;
                }
                // Lights the page 1 indicator directly, because OnSliderChange ignored the changes
                // made while startingSlider was true.
                kruzici[0].SetActive(true);
                myScroll.value = 0f;
                charactersCollider.enabled = true;
                
            }
        }
    }


    void Update()
    {
        /********************
         * Prelistavanje
         * likova jeste ili nije
         * sa svake strane ekrana
         */
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            canClickOnCharacter = true;
            if (quitDialog.activeSelf)
            {
                quitDialog.SetActive(false);
                charactersCollider.enabled = true;
            }
            else if (aboutDialog.activeSelf)
            {
                // Closing About undoes what the btnAbout case did: the banner comes back, and the
                // button BoxColliders and character raycaster are re-enabled after 0.3 and 0.5
                // seconds.
                aboutDialog.SetActive(false);
                AD_tools2.canShowBanner = true;
                AD_tools2.ShowBanner();
                StartCoroutine(ButtonsColliderState(true));
                StartCoroutine(TurnOnCharColliders(true));
            }
            else if (shopDialog.activeSelf)
            {
                shopDialog.SetActive(false);
            }
            else if (rateDialog.activeSelf)
            {
                rateDialog.SetActive(false);
                StartCoroutine(TurnOnCharColliders(true));
            }
            // Svi dijalozi su ugaseni - otvori quit
            else
            {
                if (!AD_tools2.reklamaUToku)
                {
                    quitDialog.SetActive(true);
                    charactersCollider.enabled = false;
                }
            }
        }

        /*
         * Animacija prelistavanja stranica ugasenih ili upaljenih
         */
        if (mouseUpCharacter)
        {
            
            // Snapping waits while an ad is running; mouseUpCharacter stays set, so it resumes
            // when the ad ends.
            if (!AD_tools2.reklamaUToku)
            {
                string slider = "Characters/Holder/ScrollRect/Scrollbar";
                // Pomjeraj
                float offSet = 0f;
                // Razlika koliko je pomjereno prstom
                if (Mathf.Abs(mouseUp - mouseDown) > 3f)
                {
                    try
                    {
                        Scrollbar myScroll = GameObject.Find(slider).GetComponent<Scrollbar>();
                        float scrollValue = myScroll.value;
                        if (mouseDown - mouseUp >= 0)
                        {
                            facingRight = true;
                        }
                        else
                        {
                            facingRight = false;
                        }

                        if (facingRight)
                        {
                            scrollValue = myScroll.value + offSet;
                        }
                        else
                        {
                            scrollValue = myScroll.value - offSet;
                        }

                        // Inside a capture window the bar moves 10 * deltaTime of the way to its
                        // stop each frame: 0.3 to 0.36 goes to 0.33, up to 0.03 to 0, 0.63 to 0.69
                        // to 0.66, and from 0.97 to 1. At 60 fps that is about a sixth of the gap.
                        // Values outside all windows are left to the ScrollRect.
                        if (scrollValue > 0.3f && scrollValue < 0.36f)
                        {
                            myScroll.value = Mathf.Lerp(scrollValue, 0.33f, Time.deltaTime * 10f);
                        }
                        else if (scrollValue <= 0.03f)
                        {
                            myScroll.value = Mathf.Lerp(scrollValue, 0f, Time.deltaTime * 10f);

                        }
                        else if (scrollValue >= 0.63f && scrollValue < 0.69f)
                        {
                            myScroll.value = Mathf.Lerp(scrollValue, 0.66f, Time.deltaTime * 10f);

                        }
                        else if (scrollValue >= 0.97f)
                        {
                            myScroll.value = Mathf.Lerp(scrollValue, 1f, Time.deltaTime * 10f);
                        }

                        // Once the value is within 0.01 of a stop it is set to that stop exactly
                        // and snapping ends. For example, 0.35 eases to about 0.347, then 0.344,
                        // until it falls below 0.34 and is set to 0.33.
                        if (scrollValue < 0.01f)
                        {
                            mouseUpCharacter = false;
                            myScroll.value = 0f;
                        }
                        else if (0.32f < scrollValue && scrollValue < 0.34f)
                        {
                            mouseUpCharacter = false;
                            myScroll.value = 0.33f;
                        }
                        else if (0.65f < scrollValue && scrollValue < 0.67f)
                        {
                            mouseUpCharacter = false;
                            myScroll.value = 0.66f;
                        }
                        else if (scrollValue > 0.99f)
                        {
                            mouseUpCharacter = false;
                            myScroll.value = 1f;
                        }
                    }
                    catch
                    {
                        // Any exception, such as the scrollbar path not resolving, ends snapping
                        // for this release; the return also skips the press and release checks for
                        // this frame.
                        mouseUpCharacter = false;
                        return;
                    }
                }
            }
        }

        /*
         * Provera kada je prst spusten
         */
        if (Input.GetMouseButtonDown(0))
        {
            // A new press cancels any snapping still in progress and records where the finger went
            // down.
            mouseUpCharacter = false;
            mouseDown = Input.mousePosition.x;
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Every release re-enables character clicks and starts snapping; the raycast below
            // then decides whether the release hit a 3D button.
            canClickOnCharacter = true;
            mouseUpCharacter = true;
            mouseUp = Input.mousePosition.x;

            rez = RaycastFunct(Input.mousePosition);
            string rezProvera = RaycastFunct(Input.mousePosition);

            if (rez != string.Empty && rez != "Zatamni" && rez != "Slider")
            {
            }

            if (rez == "Zatamni")
            {
                Debug.Log("Zatamni");
            }
            // Dispatch runs only when the ray hit something other than the "Zatamni" object. rez
            // is the hit transform's name, which is the rigidbody's object when the collider has
            // one, while the loop below compares collider object names, so a button dispatches
            // only when the two agree.
            if (rez != string.Empty &&
                rez != "Zatamni" &&
                rez == rezProvera)
            {
                // Nasao je RAYCAST i razumje svoje collidere
                // u zavisnosti sta je pogodio shvata sta da radi
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // RaycastAll has no distance limit, and every hit whose collider object carries
                // the matching name runs the switch once, so two colliders sharing a name would
                // both act.
                RaycastHit[] hits = Physics.RaycastAll(ray);
                if (hits != null)
                {
                    foreach (RaycastHit hit in hits)
                    {
                        if (hit.collider.gameObject.name == rezProvera)
                        {
                            // *** Rjesen problem da se karakter ne bi
                            // *** desio cim se pokrene aplikacija
                            canClickOnCharacter = false;
                            switch (hit.collider.gameObject.name)
                            {
                                // A release on the swipe area just restarts snapping from this
                                // release position.
                                case "SliderArea":
                                    mouseUpCharacter = true;
                                    mouseUp = Input.mousePosition.x;

                                    break;




                                case "btnSettings":

                                    // Settings opens only when no quit, shop or rate dialog is up
                                    // and no ad is running; it toggles the side button group
                                    // through DugmiciLevoAnimacija.
                                    if (!quitDialog.activeSelf &&
                                        !shopDialog.activeSelf &&
                                        !rateDialog.activeSelf &&
                                        !AD_tools2.reklamaUToku)
                                    {
                                        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnSettings");
                                        soundHome.PlayClickSound();
                                        AnimateButton(GameObject.Find(rez));
                                        DugmiciLevoAnimacija();
                                    }
                                    
                                    break;

                                case "btnSoundSettings":

                                    // This case only logs, plays the click and animates the
                                    // button; it changes no setting.
                                    if (!quitDialog.activeSelf &&
                                        !shopDialog.activeSelf &&
                                        !AD_tools2.reklamaUToku)
                                    {
                                        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnSoundSettings");
                                        soundHome.PlayClickSound();
                                        AnimateButton(GameObject.Find(rez));
                                    }

                                    break;

                                // About has no guard. It disables every active BoxCollider under
                                // allButtons so no 3D button reacts behind the dialog, blocks
                                // character clicks and hides the banner. Escape or
                                // CloseDialogEvent undoes each of these steps.
                                case "btnAbout":
                                    
                                    
                                        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnAbout");
                                        soundHome.PlayClickSound();
                                        charactersCollider.enabled = false;
                                        BoxCollider[] myBoxCollider = allButtons.GetComponentsInChildren<BoxCollider>();
                                        foreach (BoxCollider box in myBoxCollider)
                                        {
                                            box.enabled = false;
                                        }
                                        AD_tools2.HideBanner();
                                        AD_tools2.canShowBanner = false;
                                        aboutDialog.SetActive(true);
                                    
                                    break;


                                case "btnShare":
                                    {
                                        if (!quitDialog.activeSelf &&
                                            !shopDialog.activeSelf)
                                        {
                                            AnimateButton(GameObject.Find(rez));
                                            buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnShare");
                                            soundHome.PlayClickSound();
                                            komunikacija.SendMessage("Share", string.Empty);
                                        }
                                    }
                                    break;

                                case "btnCloseShop":
                                    {
                                        // Closing the shop moves the main camera back to x = 0 and
                                        // returns it to perspective, keeping its y and z.
                                        Camera.main.transform.localPosition =
                                             new Vector3(0f, Camera.main.transform.localPosition.y,
                                            Camera.main.transform.localPosition.z);
                                        Camera.main.orthographic = false;
                                        shopDialog.SetActive(false);
                                        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnCloseShop");
                                    }
                                    break;

                                // The ON and OFF cases do the same thing, because MusicControl
                                // flips whatever value is stored rather than setting one state.
                                case "btnMusicON":
                                    if (!aboutDialog.activeSelf)
                                    {
                                        AnimateButton(GameObject.Find("Canvas/Buttons/DugmiciDesno/btnMusic"));
                                        soundHome.PlayClickSound();
                                        MusicControl();
                                        // ON->OFF
                                    }
                                    break;
                                case "btnMusicOFF":
                                    if (!aboutDialog.activeSelf)
                                    {
                                        AnimateButton(GameObject.Find("Canvas/Buttons/DugmiciDesno/btnMusic"));
                                        soundHome.PlayClickSound();
                                        MusicControl();
                                        // OFF->ON
                                    }
                                    break;

                                // As with music, both names call SoundControl, which flips the
                                // stored "sound" value.
                                case "btnSoundON":
                                    if (!aboutDialog.activeSelf)
                                    {
                                        AnimateButton(GameObject.Find("Canvas/Buttons/DugmiciDesno/btnSound"));
                                        soundHome.PlayClickSound();
                                        SoundControl();
                                        // ON->OFF
                                    }
                                    break;
                                case "btnSoundOFF":
                                    if (!aboutDialog.activeSelf)
                                    {
                                        AnimateButton(GameObject.Find("Canvas/Buttons/DugmiciDesno/btnSound"));
                                        soundHome.PlayClickSound();
                                        SoundControl();
                                        // OFF->ON
                                    }
                                    break;

                                case "btnRateMain":
                                    if (!aboutDialog.activeSelf)
                                    {
                                        AnimateButton(GameObject.Find(rez));
                                        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnRateMain");
                                        soundHome.PlayClickSound();
                                        // Passing false leaves the rate dialog as it is; only the
                                        // dialog's own button passes true to close it.
                                        btnRateUs(false);
                                    }
                                    break;

                                case "btnMoreGames":
                                    if (!aboutDialog.activeSelf)
                                    {
                                        AnimateButton(GameObject.Find(rez));
                                        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnMoreGames");
                                        soundHome.PlayClickSound();
                                        btnMoreGames();
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Places the four character buttons into the likoviPozicija slots by the stored language code,
    /// which defaults to "local_en". The first group and unknown codes keep the order Button1 to
    /// Button4 from left to right. With "local_es" (second group), Button1 goes to x = 200, Button2
    /// to -200, Button3 to -600 and Button4 to 600.
    /// </summary>
    void StartCharacterPositions()
    {
        string jezik = PlayerPrefs.GetString("jezik", "local_en");
        string position1 = "local_en, local_bl, local_cz, local_de, local_el, local_fr, local_hr, local_hu, local_nl, local_pl, local_ru, local_sr, local_sw";
        string position2 = "local_ar, local_es, local_it, local_pt, local_ro, local_tr";
        string position3 = "local_in, local_ko, local_ms, local_th, local_vi, local_zh";

        GameObject[] likovi = new GameObject[4];
        string charactersButtonsHolder = string.Empty;
        for (int i = 0; i < 4; i++)
        {
            // Buttons are found by full hierarchy path; a renamed or missing button leaves a null
            // entry, and assigning its position throws.
            charactersButtonsHolder = "Characters/Holder/ScrollRect/Holder/Button" + (i + 1).ToString();
            likovi[i] = GameObject.Find(charactersButtonsHolder);
        }

        // Contains tests the code as a substring of the comma-separated list, and the groups are
        // tried in order, so the first group that contains it wins.
        if (position1.Contains(jezik))
        {
            likovi[0].transform.localPosition = new Vector3(likoviPozicija[0], 0f, 0f);
            likovi[1].transform.localPosition = new Vector3(likoviPozicija[1], 0f, 0f);
            likovi[2].transform.localPosition = new Vector3(likoviPozicija[2], 0f, 0f);
            likovi[3].transform.localPosition = new Vector3(likoviPozicija[3], 0f, 0f);
        }
        else if (position2.Contains(jezik))
        {
            likovi[0].transform.localPosition = new Vector3(likoviPozicija[2], 0f, 0f);
            likovi[1].transform.localPosition = new Vector3(likoviPozicija[1], 0f, 0f);
            likovi[2].transform.localPosition = new Vector3(likoviPozicija[0], 0f, 0f);
            likovi[3].transform.localPosition = new Vector3(likoviPozicija[3], 0f, 0f);
        }
        else if (position3.Contains(jezik))
        {
            likovi[0].transform.localPosition = new Vector3(likoviPozicija[2], 0f, 0f);
            likovi[1].transform.localPosition = new Vector3(likoviPozicija[1], 0f, 0f);
            likovi[2].transform.localPosition = new Vector3(likoviPozicija[3], 0f, 0f);
            likovi[3].transform.localPosition = new Vector3(likoviPozicija[0], 0f, 0f);
        }
        else
        {
            likovi[0].transform.localPosition = new Vector3(likoviPozicija[0], 0f, 0f);
            likovi[1].transform.localPosition = new Vector3(likoviPozicija[1], 0f, 0f);
            likovi[2].transform.localPosition = new Vector3(likoviPozicija[2], 0f, 0f);
            likovi[3].transform.localPosition = new Vector3(likoviPozicija[3], 0f, 0f);
        }
    }

    // Krug kad je cijeli ekran
    public void BtnK1(Scrollbar scroll)
    {
        scroll.value = 0f;
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                kruzici[i].SetActive(true);
            }
            else
            {
                kruzici[i].SetActive(false);
            }
        }
    }

    // Krug kad je eratna prva druga zvijezda
    public void BtnK2(Scrollbar scroll)
    {
        scroll.value = 0.33f;
        for (int i = 0; i < 4; i++)
        {
            if (i == 1)
            {
                kruzici[i].SetActive(true);
            }
            else
            {
                kruzici[i].SetActive(false);
            }
        }
    }

    // Krug kad je treca zvijezda
    public void BtnK3(Scrollbar scroll)
    {
        scroll.value = 0.66f;
        for (int i = 0; i < 4; i++)
        {
            if (i == 2)
            {
                kruzici[i].SetActive(true);
            }
            else
            {
                kruzici[i].SetActive(false);
            }
        }
    }

    public void BtnK4(Scrollbar scroll)
    {
        scroll.value = 1f;
        for (int i = 0; i < 4; i++)
        {
            if (i == 3)
            {
                kruzici[i].SetActive(true);
            }
            else
            {
                kruzici[i].SetActive(false);
            }
        }
    }

    /*
    ************************
    * Pogledaj vise igara
    * pogledaj vise aplikacija
    * Pogledaj facebook stranicu
    * Lajkuj na facebooku
    */
    public void btnSite()
    {
        Application.OpenURL(linkSite);
        buttonsFlurry.SendMessage("ButtonClick", "about***linkSite");
    }

    /// <summary>
    /// The Facebook link goes through komunikacija's FaceLike handler instead of being opened here.
    /// </summary>
    public void btnFacebook()
    {
        komunikacija.SendMessage("FaceLike", linkFB);
        buttonsFlurry.SendMessage("ButtonClick", "about***linkFacebook");
    }

    /// <summary>
    /// A UnityException from opening the link is swallowed, so a failure does nothing.
    /// </summary>
    public void btnMoreGames()
    {
        try
        {
            Application.OpenURL(linkMoreGames);
        }
        catch (UnityException)
        {
        }
    }

    /// <summary>
    /// Used both from the main button (close false) and from the rate dialog (close true). Closing
    /// re-enables the character raycaster after 0.5 seconds.
    /// </summary>
    public void btnRateUs(bool close)
    {
        Application.OpenURL(linkRateUs);
        buttonsFlurry.SendMessage("ButtonClick", "about***linkGoogle+");

        if (close)
        {
            rateDialog.SetActive(false);
            StartCoroutine(TurnOnCharColliders(true));
        }
    }
   
    /// <summary>
    /// Waits 0.3 seconds, then sets every BoxCollider under allButtons to the given state.
    /// GetComponentsInChildren skips inactive objects by default, so colliders on inactive children
    /// keep their state.
    /// </summary>
    private IEnumerator ButtonsColliderState(bool active)
    {
        yield return new WaitForSeconds(0.3f);
        BoxCollider[] myBoxCollider = allButtons.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider box in myBoxCollider)
        {
            box.enabled = active;
        }
    }

    /*
     * 
     * Forma otkljucavanja
     * 
     */

    
    public void Kupljen1()
    {
        // Records the first purchase in the static flag and in prefs; the unlock-all button
        // appears only once both purchases are true.
        unlocked2 = true;
        PlayerPrefs.SetString("Otkljucan2", "aaaaa");
        if (unlocked2 == true && unlocked3 == true)
        {
            unlockAllDugme.SetActive(true);
        }
    }

    public void Kupljen2()
    {
        unlocked3 = true;

        PlayerPrefs.SetString("Otkljucan3", "aaaaa");


        if (unlocked2 == true && unlocked3 == true)
        {
            unlockAllDugme.SetActive(true);

        }

    }

    public void Kupljen3()
    {
        // Only writes the Otkljucan4 key; no static flag or button state tracks it in this class.
        PlayerPrefs.SetString("Otkljucan4", "aaaaa");
    }

    /// <summary>
    /// Sets both flags and all three keys to the marker. OnEnable calls this, and Unity runs
    /// OnEnable after Awake, so the flags end true whatever Awake read from prefs.
    /// </summary>
    public void OtkljucajSve()
    {
        unlocked2 = true;
        unlocked3 = true;

        PlayerPrefs.SetString("Otkljucan2", "aaaaa");
        PlayerPrefs.SetString("Otkljucan3", "aaaaa");
        PlayerPrefs.SetString("Otkljucan4", "aaaaa");

    }

    /// <summary>
    /// Clears both flags and writes empty strings, which fail Awake's marker check on the next
    /// load.
    /// </summary>
    public void ZakljucajSve()
    {
        unlocked2 = false;
        unlocked3 = false;

        PlayerPrefs.SetString("Otkljucan2", string.Empty);
        PlayerPrefs.SetString("Otkljucan3", string.Empty);
        PlayerPrefs.SetString("Otkljucan4", string.Empty);

        unlockAllDugme.SetActive(true);
    }

    /*
    ***************************
    *LOADING BIRANJE SCENE
    ***************************
    */

    private IEnumerator MyLoadLevel(string name)
    {
        loadingScene = "ScenaPlay";
        yield return new WaitForSeconds(1f);
        Application.LoadLevel(name);
    }

    /*
     ***********************
     * Pricanja likova
     *
     */
    private IEnumerator IntroduceDinah()
    {
        int mySound = PlayerPrefs.GetInt("sound", 1);
        soundHome.PlayIntroduceDinah();
        string audioPath = "Characters/Holder/ScrollRect/Holder/Button1";
        GameObject talk1 = GameObject.Find(audioPath);
        AudioSource audioSourceDinah = GameObject.Find(audioPath).GetComponent<AudioSource>();
        if (talk1)
        {
            if (mySound == 1)
            {
                yield return new WaitForSeconds(audioSourceDinah.clip.length - 0.5f);
            }
        }
        else
        {
            yield return null;
        }
        
        talk1 = GameObject.Find(audioPath);
        if (talk1)
        {
            if (mySound == 1)
            {
                Debug.Log("*** ZAVRSIO PRICANJE ***");
            }
        }
        else
        {
            yield return null;
        }

        if (time >= 1f)
        {
            yield return new WaitForSeconds(0.2f);
            if (showAdds)
            {
                // The rate dialog opens only when the stored counter is exactly 3; raising it to 4
                // stops it from opening on later visits.
                int brUlaza = PlayerPrefs.GetInt("brUlaza", 0);
                if (brUlaza == 3)
                {
                    Debug.Log("RATE US");
                    brUlaza = brUlaza + 1;
                    PlayerPrefs.SetInt("brUlaza", brUlaza);
                    charactersCollider.enabled = false;
                    rateDialog.SetActive(true);
                }
                showAdds = false;
            }
        }

    }

    

    /// <summary>
    /// Restores the character raycaster after half a second instead of right away.
    /// </summary>
    private IEnumerator TurnOnCharColliders(bool state)
    {
        yield return new WaitForSeconds(0.5f);
        charactersCollider.enabled = state;
    }

    /// <summary>
    /// Same timing as IntroduceDinah for the second character, without the rate-dialog step; the
    /// coroutine ends after the wait.
    /// </summary>
    private IEnumerator IntroduceAria()
    {
        int mySound = PlayerPrefs.GetInt("sound", 1);
        soundHome.PlayIntroduceAria();
        string audioPath = "Characters/Holder/ScrollRect/Holder/Button2";
        GameObject talk2 = GameObject.Find(audioPath);
        AudioSource audioSourceAria = GameObject.Find(audioPath).GetComponent<AudioSource>();
        if (talk2)
        {
            if (mySound == 1)
            {
                yield return new WaitForSeconds(audioSourceAria.clip.length - 0.5f);
            }
        }
        else
        {
            yield return null;
        }
        
        talk2 = GameObject.Find(audioPath);
        if (talk2)
        {
            if (mySound == 1)
            {
                yield return null;
            }
        }
        else
        {
            yield return null;
        }
    }

    /// <summary>
    /// Third character intro, with the same clip-length-minus-0.5-seconds wait when sound is on.
    /// </summary>
    private IEnumerator IntroducePhilip()
    {
        int mySound = PlayerPrefs.GetInt("sound", 1);
        soundHome.PlayIntroducePhilip();
        string audioPath = "Characters/Holder/ScrollRect/Holder/Button3";
        GameObject talk3 = GameObject.Find(audioPath);
        AudioSource audioSourcePhilip = GameObject.Find(audioPath).GetComponent<AudioSource>();
        if (talk3)
        {
            if (mySound == 1)
            {
                yield return new WaitForSeconds(audioSourcePhilip.clip.length - 0.5f);
            }
        }
        else
        {
            yield return null;
        }
        
        talk3 = GameObject.Find(audioPath);
        if (talk3)
        {
            if (mySound == 1)
            {
                yield return null;
            }
        }
        else
        {
            yield return null;
        }

    }

    /// <summary>
    /// Fourth character intro, following the same pattern as the other intro coroutines.
    /// </summary>
    private IEnumerator IntroduceCharacter4()
    {
        int mySound = PlayerPrefs.GetInt("sound", 1);
        soundHome.PlayIntroduceCharacter4();
        string audioPath = "Characters/Holder/ScrollRect/Holder/Button4";
        GameObject talk4 = GameObject.Find(audioPath);
        AudioSource audioSourceCharacter4 = GameObject.Find(audioPath).GetComponent<AudioSource>();
        if (talk4)
        {
            if (mySound == 1)
            {
                yield return new WaitForSeconds(audioSourceCharacter4.clip.length - 0.5f);
            }
        }
        else
        {
            yield return null;
        }
        
        talk4 = GameObject.Find(audioPath);
        if (talk4)
        {
            if (mySound == 1)
            {
                yield return null;
            }
        }
        else
        {
            yield return null;
        }

    }

    /// <summary>
    /// Returns point pos on a circle of radius udaljenostOdCentra at height 1, stepping
    /// -2π/brojLikova per index. With 4 and 4: pos 0 gives (0, 1, -4), pos 1 gives (-4, 1, 0) and
    /// pos 2 gives (0, 1, 4).
    /// </summary>
    Vector3 PostaviPoziciju(int pos)
    {
        float koef = (-2 * Mathf.PI) / brojLikova;
        float pozX = udaljenostOdCentra * Mathf.Sin(koef * pos);
        float pozZ = udaljenostOdCentra * Mathf.Cos(koef * pos);
        return new Vector3(pozX, 1, -pozZ);
    }

    /*
     * 
     * 
     * Animacija i pomjeranje levih dugmica
     * 
     */

    void DugmiciLevoAnimacija()
    {
        GameObject btnMusic = GameObject.Find(btnMusicPath);
        GameObject btnSound = GameObject.Find(btnSoundPath);
        GameObject btnAbout = GameObject.Find(btnAboutPath);

        // The first press fires "trigger" on all three buttons. Later presses fire "triggerDesno"
        // only while an animator reports the listed "_levo" state, so a press during a transition
        // does nothing.
        if (isButtonsDown == 0)
        {
            btnSound.GetComponent<Animator>().SetTrigger("trigger");
            btnMusic.GetComponent<Animator>().SetTrigger("trigger");
            btnAbout.GetComponent<Animator>().SetTrigger("trigger");
            isButtonsDown = 1;
        }
        else if (btnSound.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("btnSound_levo") ||
                btnMusic.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("btnMusic_levo") ||
                btnAbout.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("btnMusic_levo"))
        {
            btnSound.GetComponent<Animator>().SetTrigger("triggerDesno");
            btnMusic.GetComponent<Animator>().SetTrigger("triggerDesno");
            btnAbout.GetComponent<Animator>().SetTrigger("triggerDesno");
            isButtonsDown = 0;
        }
    }

    void DugmiciLevoReset()
    {
        GameObject btnMusic = GameObject.Find(btnMusicPath);
        GameObject btnSound = GameObject.Find(btnSoundPath);
        GameObject btnAbout = GameObject.Find(btnAboutPath);

        // Sends the "gore" trigger and resets the flag, but only when the group was moved by
        // DugmiciLevoAnimacija.
        if (isButtonsDown == 1)
        {
            btnMusic.GetComponent<Animator>().SetTrigger("gore");
            btnSound.GetComponent<Animator>().SetTrigger("gore");
            btnAbout.GetComponent<Animator>().SetTrigger("gore");
            isButtonsDown = 0;
        }
    }

    void AnimateButton(GameObject btn)
    {

        // Only objects whose name contains "btn" are animated; each needs an Animation component
        // with a "DugmeAnim" clip. Speed is reset to 1 before playing.
        if (btn.name.Contains("btn"))
        {

            btn.GetComponent<Animation>()["DugmeAnim"].speed = 1f;
            btn.GetComponent<Animation>().Play("DugmeAnim");
        }
    }

    /// <summary>
    /// RaycastHit
    /// </summary>
    string RaycastFunct(Vector3 screenPoint)
    {

        // Vraca ime collider-a koji je pogodio
        Ray ray = Camera.main.ScreenPointToRay(screenPoint + Vector3.forward * 4.71f);
        RaycastHit hit;
        // Casts up to 30 units and returns the nearest hit's transform name, or an empty string
        // when nothing is hit, which Update treats as no button.
        if (Physics.Raycast(ray, out hit, 30f))
        {

            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }

    }

    public void QuitGame()
    {
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***Quit");
        soundHome.PlayClickSound();
        Resources.UnloadUnusedAssets();
        Debug.Log("Izlazim iz igre");
        // Application.Quit has no effect in the editor; it takes effect in a player build.
        Application.Quit();
    }

    public void CloseDialogEvent(GameObject dialog)
    {
        // Only the About dialog restores the banner, because only btnAbout hid it.
        if (dialog.name.Equals("AboutDialog"))
        {
            AD_tools2.canShowBanner = true;
            AD_tools2.ShowBanner();
        }
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranjeShop***Cancel");
        soundHome.PlayClickSound();
        StartCoroutine(ButtonsColliderState(true));
        StartCoroutine(TurnOnCharColliders(true));
        dialog.SetActive(false);
        // Blocks character clicks for the touch that closed the dialog; the next pointer release
        // in Update sets the flag back to true.
        canClickOnCharacter = false;
    }

    public void Character1Click()
    {
        // The four character handlers differ only in the index stored in ButtonManager.redBrojLika
        // (0 to 3) and the logged label. Each ignores clicks while an ad runs or after a release
        // hit a 3D button, stops every intro, turns banners off, requests an interstitial and
        // loads "Loading" one second later.
        if (!AD_tools2.reklamaUToku && canClickOnCharacter)
        {
            AD_tools2.canShowBanner = false;
            StopIntroduceAll();
            buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***Character1");
            ButtonManager.redBrojLika = 0;
            AD_tools2.showInterstitial("Ulaz");
            StartCoroutine(MyLoadLevel("Loading"));
        }
    }

    public void Character2Click()
    {
        if (!AD_tools2.reklamaUToku && canClickOnCharacter)
        {
            AD_tools2.canShowBanner = false;
            StopIntroduceAll();
            buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***Character2");
            ButtonManager.redBrojLika = 1;
            AD_tools2.showInterstitial("Ulaz");
            StartCoroutine(MyLoadLevel("Loading"));
        }
    }

    public void Character3Click()
    {
        if (!AD_tools2.reklamaUToku && canClickOnCharacter)
        {
            AD_tools2.canShowBanner = false;
            StopIntroduceAll();
            buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***Character3");
            ButtonManager.redBrojLika = 2;
            AD_tools2.showInterstitial("Ulaz");
            StartCoroutine(MyLoadLevel("Loading"));
        }
    }

    public void Character4Click()
    {
        if (!AD_tools2.reklamaUToku && canClickOnCharacter)
        {
            AD_tools2.canShowBanner = false;
            StopIntroduceAll();
            buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***Character4");
            ButtonManager.redBrojLika = 3;
            AD_tools2.showInterstitial("Ulaz");
            StartCoroutine(MyLoadLevel("Loading"));
        }
    }

    /// <summary>
    /// Stops all four intros, so no voice keeps playing into the next scene.
    /// </summary>
    private void StopIntroduceAll()
    {
        soundHome.StopIntroduceCharacter1();
        soundHome.StopIntroduceCharacter2();
        soundHome.StopIntroduceCharacter3();
        soundHome.StopIntroduceCharacter4();
    }

    public void OnSliderChange()
    {
        string slider = "Characters/Holder/ScrollRect/Scrollbar";
        Scrollbar myScroll = GameObject.Find(slider).GetComponent<Scrollbar>();
        float scrollValue = myScroll.value;
        GameObject[] likovi = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            string charactersImageHolder = "Characters/Holder/ScrollRect/Holder/Image" + (i + 1).ToString();
            likovi[i] = GameObject.Find(charactersImageHolder);
        }

        if (!startingSlider)
        {
            // Page windows are [0, 0.15), (0.3, 0.35), (0.6, 0.7) and (0.8, 1]. Entering a page
            // stops its neighbours' intros, clears its own gate and arms its neighbours. For
            // example, moving from page 2 to 0.66 enters page 3, which clears canEnterPage3 and
            // arms 2 and 4.
            if (scrollValue >= 0f && scrollValue < 0.15 && canEnterPage1 == true)
            {
                soundHome.StopIntroduceCharacter2();
                canEnterPage1 = false;
                canEnterPage2 = true;
                for (int i = 0; i < 4; i++)
                {
                    if (i == 0)
                    {
                        kruzici[i].SetActive(true);
                    }
                    else
                    {
                        kruzici[i].SetActive(false);
                    }
                }
            }
            else if (scrollValue > 0.3 && scrollValue < 0.35 && canEnterPage2 == true)
            {
                soundHome.StopIntroduceCharacter3();
                soundHome.StopIntroduceCharacter1();
                canEnterPage2 = false;
                canEnterPage1 = true;
                canEnterPage3 = true;
                for (int i = 0; i < 4; i++)
                {
                    if (i == 1)
                    {
                        kruzici[i].SetActive(true);
                    }
                    else
                    {
                        kruzici[i].SetActive(false);
                    }
                }
            }
            else if (scrollValue > 0.6 && scrollValue < 0.7 && canEnterPage3 == true)
            {
                soundHome.StopIntroduceCharacter2();
                soundHome.StopIntroduceCharacter4();
                canEnterPage3 = false;
                canEnterPage2 = true;
                canEnterPage4 = true;
                for (int i = 0; i < 4; i++)
                {
                    if (i == 2)
                    {
                        kruzici[i].SetActive(true);
                    }
                    else
                    {
                        kruzici[i].SetActive(false);
                    }
                }
            }
            else if (scrollValue > 0.8 && scrollValue <= 1f && canEnterPage4 == true)
            {
                soundHome.StopIntroduceCharacter3();
                canEnterPage4 = false;
                canEnterPage3 = true;
                for (int i = 0; i < 4; i++)
                {
                    if (i == 3)
                    {
                        kruzici[i].SetActive(true);
                    }
                    else
                    {
                        kruzici[i].SetActive(false);
                    }
                }
            }

        }

    }

    public void MusicControl()
    {
        int myMusic;
        int zvuk;
        // The local zvuk hides the field of the same name, so this toggle writes only prefs and
        // leaves the field with its Awake value. A missing key counts as off, so the first call
        // turns music on.
        if (PlayerPrefs.HasKey("zvuk"))
        {
            zvuk = PlayerPrefs.GetInt("zvuk");
        }
        else
        {
            zvuk = 0;
        }

        // Flips the stored value: 0 turns music on and writes 1, anything else turns it off and
        // writes 0.
        if (zvuk == 0)
        {
            this.musicEnabled = true;
        }
        else
        {
            this.musicEnabled = false;
        }


        if (this.musicEnabled)
        {
            this.musicON.SetActive(true);
            this.musicOFF.SetActive(false);

            this.homeSound.SetActive(true);
            this.homeSound.GetComponent<AudioSource>().enabled = true;
            myMusic = 1;
        }
        else
        {
            this.musicOFF.SetActive(true);
            this.musicON.SetActive(false);
            this.homeSound.SetActive(false);
            myMusic = 0;
        }

        PlayerPrefs.SetInt("zvuk", myMusic);
    }

    public void SoundControl()
    {
        int mySound;
        int sound;
        // Same flip for effects, stored under "sound". Only the icons change here; the story
        // volumes are set in Awake alone, so they follow the new value the next time Awake runs.
        if (PlayerPrefs.HasKey("sound"))
        {
            sound = PlayerPrefs.GetInt("sound");
        }
        else
        {
            sound = 0;
        }

        if (sound == 0)
        {
            this.soundEnabled = true;
        }
        else
        {
            this.soundEnabled = false;
        }


        if (this.soundEnabled)
        {
            soundON.SetActive(true);
            soundOFF.SetActive(false);
            mySound = 1;
        }
        else
        {
            soundON.SetActive(false);
            soundOFF.SetActive(true);
            mySound = 0;
        }

        PlayerPrefs.SetInt("sound", mySound);
    }
}
