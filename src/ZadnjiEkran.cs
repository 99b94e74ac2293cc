/*
 * Runs the closing screen. When enabled, it freezes the chosen character's animations and hides
 * the menus. It then captures the screen to a numbered PNG under persistentDataPath, waits until
 * that file exists, hides the character and shows the photo in a frame. Slikaj drives this
 * sequence and ends in ShowPicture, which goes through Skaliranje, Screenshot and CombineTexture
 * to set masterPath before loading the image from it. Update turns taps into button actions by
 * raycasting on press and on release. Reset undoes what OnEnable and Slikaj changed and then
 * deactivates the screen.
 */
using UnityEngine;
using System.Collections;
using System.IO;


public class ZadnjiEkran : MonoBehaviour
{

    public GameObject buttonKomunikacija;
    public GameObject[] characters;

    public GameObject Glavna;
    public GameObject Komunikacija;
    public GameObject Dugmici;
    public GameObject BtnHolder;
    public Voice sounds;
    /// <summary>
    /// Picked in OnEnable from characters by ButtonManager.redBrojLika; Reset relies on it still
    /// being set.
    /// </summary>
    private GameObject mainCharacter;
    public GameObject Zatamni;
    public GameObject zatamniGlavni;
    private GameObject KameraSlika;
    /// <summary>
    /// Number used in the photo file name, stored in PlayerPrefs under "brojka" so numbering
    /// continues across runs.
    /// </summary>
    private int brojka;
    private byte[] screenshot;

    /// <summary>
    /// Full path of the PNG that Slikaj waits for after starting the capture.
    /// </summary>
    private string putanja = string.Empty;
    private string rez = "";
    public GameObject ram;
    private string folderName = "/Ballerina Dress Up Games";

    /// <summary>
    /// Path that ShowPicture loads and that the share, wallpaper and save buttons send. It stays
    /// empty until CombineTexture runs, so the File.Exists check in ShowPicture fails before the
    /// first capture.
    /// </summary>
    private string masterPath = string.Empty;
    public GameObject buttonsCategories;
    public GameObject menuSlike;
    /// <summary>
    /// Animations disabled in OnEnable and enabled again in Reset, so Reset assumes OnEnable has
    /// filled this array.
    /// </summary>
    private Animation[] anim;
    public GameObject loading;
    public GameObject loadingImage;

    public Texture2D watermark;
    public Texture2D watermarkUnity;

    private void OnPause()
    {

    }

    // Use this for initialization
    void Start()
    {
        // The checks run in order, and a later match overwrites an earlier one. An aspect of 0.75
        // passes the first two checks and ends at 1.95. Between 0.6 and 0.63 no check matches, so
        // the object keeps its own scale.
        float aspekt = Camera.main.aspect;
        if (aspekt > 0.63f)
        {
            loadingImage.transform.localScale = new Vector3(1.75f, 1.75f, 1f);
        }
        if (aspekt > 0.7f)
        {
            loadingImage.transform.localScale = new Vector3(1.95f, 1.95f, 1f);
        }
        if (aspekt < 0.6f)
        {
            loadingImage.transform.localScale = new Vector3(1.47f, 1.47f, 1f);
        }
    }

    void OnEnable()
    {
        // An index outside characters throws here, before any capture work starts.
        mainCharacter = characters[ButtonManager.redBrojLika];

        anim = mainCharacter.GetComponentsInChildren<Animation>();
        foreach (Animation a in anim)
        {
            // Stops the character's animations so the pose holds still for the photo.
            a.GetComponent<Animation>().enabled = false;
        }

        if (!Directory.Exists(Application.persistentDataPath + folderName))
        {
            try
            {
                // If the folder cannot be created the method returns, so no capture starts and the
                // screen stays as enabled.
                Directory.CreateDirectory(Application.persistentDataPath + folderName);
            }
            catch
            {
                Debug.Log("Nema dovoljno mesta na uredjaju.");
                return;
            }

        }

        StartCoroutine(Slikaj());
    }

    private IEnumerator Slikaj()
    {
        // Moves the button bar and hides the menus so they are left out of the captured frame.
        Dugmici.transform.localPosition = new Vector3(0, 0, -20);
        buttonsCategories.SetActive(false);
        BtnHolder.SetActive(false);
        Zatamni.SetActive(false);

        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else
        {
            brojka = 0;
        }

        brojka++;

        // Skips every number whose file already exists, so an existing photo is never overwritten.
        // For example, a stored 4 with Photo05.png present gives 6.
        while (File.Exists(Application.persistentDataPath + folderName + "/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }

        sounds.PlaySoundKamera();

        // The chosen number is saved before the capture, so the next run starts after it even if
        // this capture fails.
        PlayerPrefs.SetInt("brojka", brojka);

        putanja = Application.persistentDataPath + folderName + "/Photo0" + brojka.ToString() + ".png";

        // Yields before capturing so the objects hidden above are left out of the frame.
        yield return new WaitForFixedUpdate();

        Resources.UnloadUnusedAssets();

        try
        {
            if (Screen.width < 800)
            {
                try
                {
                    // Both branches make the same call. CaptureScreenshot writes the file at the
                    // end of the frame, not at once, which is why the loop below polls for it.
                    Application.CaptureScreenshot(folderName + "/Photo0" + brojka.ToString() + ".png", 1);
                }
                catch
                {
                    Debug.Log("Nije kreirao screenshot");
                }
            }
            //srednja rezolucija
            else
            {
                try
                {
                    Application.CaptureScreenshot(folderName + "/Photo0" + brojka.ToString() + ".png", 1);
                }
                catch
                {
                    Debug.Log("Nije kreirao screenshot");
                }
            }
        }
        catch
        {
            Debug.Log("Nije kreirao screenshot");
        }

        // Polls every two frames until the file at putanja exists. If the capture never writes
        // there, this loop does not end.
        while (!File.Exists(putanja))
        {
            Debug.Log("Petlja");
            yield return null;
            yield return null;
        }


        // A file that exists may still be being written, so the code waits before it is read.
        yield return new WaitForSeconds(0.5f);

        if (mainCharacter != null)
        {
            // Hides the character and clears its transform; Reset later moves it back to
            // ButtonManager.dressUpPos.
            mainCharacter.SetActive(false);
            mainCharacter.transform.position = new Vector3(0,0,0);
            mainCharacter.transform.localScale = new Vector3(1,1,1);
            mainCharacter.transform.rotation = Quaternion.Euler(0,0,0);
        }

        // GameObject.Find only returns active objects, so this is null if the object is already
        // inactive, and the null check covers that case.
        KameraSlika = GameObject.Find("SlikaKamera");
        if (KameraSlika != null)
        {
            KameraSlika.SetActive(false);
        }

        Debug.Log("Ugasio kameru i zatamni");
        loading.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        ShowPicture();
    }

    private void ShowPicture()
    {
        // Activates the first child so that the Find by path below can reach the Dialog object.
        transform.GetChild(0).gameObject.SetActive(true);

        GameObject slika = GameObject.Find("ZadnjiEkran/Dialog");
        Texture2D tekstura = null;
        // Sets masterPath as a side effect, so it must run before the File.Exists check.
        Skaliranje(Screen.width, putanja);

        if (File.Exists(masterPath))
        {
            tekstura = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tekstura.LoadImage(File.ReadAllBytes(masterPath));
            int slikaSirina = tekstura.width;
            int slikaVisina = tekstura.height;
            // The picture is 14 units high and 14 times aspect wide, and the frame adds 3 to the
            // width and 2 to the height. A 720x1280 photo gives aspect 0.5625, a 7.875 by 14
            // picture and a 10.875 by 16 frame.
            float aspekt = (float)slikaSirina / slikaVisina;
            slika.transform.localScale = new Vector3(14 * aspekt, 14, 0.1f);
            ram.transform.localScale = new Vector3(14 * aspekt + 3, 16, 0.1f);
            slika.GetComponent<Renderer>().material.mainTexture = tekstura;
        }
        else
        {
            Debug.Log("---> Putanja ne postiji" + masterPath);
            // On a missing file, loading stays visible and neither the buttons nor the ad appear.
            return;
        }
        loading.SetActive(false);
        ram.SetActive(true);
        BtnHolder.SetActive(true);
        Zatamni.SetActive(true);


        if (ButtonManager.canShowAds)
        {
            Debug.Log("------> REKLAMA NA ZADNJI EKRAN");
            AD_tools2.showInterstitial("GameOver_A");
        }
    }

    void Update()
    {
        // Back key on Android runs the same Reset as the restart button.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (this.gameObject.activeSelf)
            {
                Reset();
            }
        }

        // On press, remembers the name of the object hit and plays its press animation. Hits on
        // the object named Zatamni are ignored.
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != "" && rez != "Zatamni")
            {
                AnimateButton(GameObject.Find(rez));
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Releases are ignored while AD_tools2.reklamaUToku is set. A button only acts when
            // the release ray hits the same object as the press.
            if (!AD_tools2.reklamaUToku)
            {
                if (rez != "" && rez != "Zatamni")
                {
                    // The press animation plays again on release, whether or not the button acts.
                    AnimateButton(GameObject.Find(rez));
                    string rezOtpustanja = RaycastFunct(Input.mousePosition);
                    if (rez == rezOtpustanja)
                    {
                        if (rezOtpustanja == "btnShareFBZE")
                        {
                            buttonKomunikacija.SendMessage ("ButtonClick", "zadnjiekran***btnShareFBZE"); 
                            sounds.PlaySoundKlik();
                            Komunikacija.SendMessage("ShareImage", masterPath);
                        }

                        else if (rezOtpustanja == "btnWallpaper")
                        {
                            buttonKomunikacija.SendMessage ("ButtonClick", "zadnjiekran***Wallpaper"); 
                            sounds.PlaySoundKlik();
                            Komunikacija.SendMessage("Wallpaper", masterPath);
                        }
                        else if (rezOtpustanja == "btnSaveToGallery")
                        {
                            buttonKomunikacija.SendMessage ("ButtonClick", "zadnjiekran***btnSaveToGallery"); 
                            sounds.PlaySoundKlik();
                            Komunikacija.SendMessage("SaveImageToGallery", masterPath);
                        }

                        else if (rezOtpustanja == "btnRestartZE")
                        {
                            buttonKomunikacija.SendMessage ("ButtonClick", "zadnjiekran***btnRestartZE"); 
                            sounds.PlaySoundKlik();
                            Reset();
                        }
                        else if (rezOtpustanja == "btnHomeZE")
                        {
                            // Home does exactly what restart does, including the reported event
                            // name.
                            buttonKomunikacija.SendMessage ("ButtonClick", "zadnjiekran***btnRestartZE"); 
                            sounds.PlaySoundKlik();
                            Reset();
                        }
                        else if (rezOtpustanja == "btnMoreGamesZE")
                        {
                            buttonKomunikacija.SendMessage ("ButtonClick", "zadnjiekran***btnMoreGamesZE"); 
                            sounds.PlaySoundKlik();

                            try
                            {
                                Application.OpenURL(GlavnaBiranje.linkMoreGames);
                            }
                            catch
                            {
                                Debug.LogError("Greska more games");
                            }
                        }
                        else if (rezOtpustanja == "btnRateZE")
                        {
                            buttonKomunikacija.SendMessage ("ButtonClick", "zadnjiekran***btnRateZE"); 
                            sounds.PlaySoundKlik();
                            try
                            {
                                Application.OpenURL(GlavnaBiranje.linkRateUs);
                            }
                            catch
                            {
                                Debug.LogError("Greska rate us");
                            }
                        }
                        else if (rezOtpustanja == "btnShareZE")
                        {
                            Komunikacija.SendMessage("Share", "");
                            buttonKomunikacija.SendMessage ("ButtonClick", "zadnjiekran***btnShareZE"); 
                            sounds.PlaySoundKlik();
                            
                        }
                    }
                }
            }
        }
    }

    private IEnumerator NaPocetak()
    {
        // Waits one second, then loads the scene named Loading.
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Loading");
    }

    private void AnimateButton(GameObject btn)
    {
        // Only objects whose name contains "btn" animate, and each needs an Animation with a clip
        // named DugmeAnim, or this throws.
        if (btn.name.Contains("btn"))
        {
            btn.GetComponent<Animation>()["DugmeAnim"].speed = 1;
            btn.GetComponent<Animation>().Play("DugmeAnim");
        }
    }

    private void Reset()
    {

        // Needs anim and mainCharacter from OnEnable. The deactivation comes last.
        Glavna.SetActive(true);
        ram.SetActive(false);
        Zatamni.SetActive(false);
        zatamniGlavni.SetActive(false);
        loading.SetActive(false);

        buttonsCategories.SetActive(true);
        Dugmici.transform.localPosition = new Vector3(0, -25, -3);

        foreach (Animation a in anim)
        {
            a.GetComponent<Animation>().enabled = true;
        }

        if (mainCharacter != null)
        {
            mainCharacter.SetActive(true);
        }

        GameObject slika = transform.GetChild(0).gameObject;

        // Swaps the photo for the prazno resource so that UnloadUnusedAssets below can release the
        // loaded photo texture.
        slika.GetComponent<Renderer>().material.mainTexture = Resources.Load("prazno") as Texture2D;

        mainCharacter.transform.localPosition = ButtonManager.dressUpPos;
        mainCharacter.transform.rotation = Quaternion.Euler(0, 0, 0);
        Resources.UnloadUnusedAssets();
        this.gameObject.SetActive(false);
    }

    private string RaycastFunct(Vector3 screenPoint)
    {
        RaycastHit hit;
        // Casts a ray up to 30 units and returns the name of the first collider hit, or an empty
        // string when nothing is hit.
        Ray ray = Camera.main.ScreenPointToRay(screenPoint + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }

        return "";
    }

    private void Skaliranje(int newWidth, string photoPath)
    {
        // Scales the watermark to the screen width and keeps its aspect. For example, a 512x128
        // watermark on a 720-wide screen gives 720x180. The resize is skipped when the width
        // already matches.
        float ratio = (float)watermark.height / watermark.width;
        var newHeight = ratio * newWidth;

        if (watermark.width != newWidth)
        {
            TextureScale.Bilinear(watermark, newWidth, (int)newHeight);
        }
        Screenshot(photoPath);
    }

    private void Screenshot(string photoPath)
    {
        Texture2D screenShot = null;
        // LoadImage replaces the size given to the constructor with the image's own size.
        byte[] photoBytes = File.ReadAllBytes(photoPath);

        screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
        screenShot.LoadImage(photoBytes);
        screenShot.Apply();
        CombineTexture(watermark, screenShot);
    }

    private void CombineTexture(Texture2D watermark, Texture2D screen)
    {
        Texture2D newScreen = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, true);

        int startX = 0;
        // startY cancels the centring offset, so the watermark starts at the bottom row. With a
        // height of 1280 and a watermark 180 high, startY is -550 and the row offset is 640 - 90 -
        // 550 = 0.
        int startY = -((newScreen.height - watermark.height) / 2);
        Color[] newPix = screen.GetPixels();
        Color[] markPix = watermark.GetPixels();

        Color opacityColor = new Color(0.3f, 0.3f, 0.3f, 1f);

        for (int y = 0; y < watermark.height; y++)
        {
            for (int x = 0; x < watermark.width; x++)
            {
                // Watermark pixels that are not fully opaque add 0.3 to the photo's colour
                // channels. Fully opaque pixels replace the photo pixel.
                if (markPix[x + y * watermark.width].a < 1.0f)
                {
                    // The index treats newPix as a Screen.width-wide grid, so the captured image
                    // must have the screen's size.
                    newPix[newScreen.width / 2 - watermark.width / 2 + startX + x + newScreen.width * (newScreen.height / 2 - watermark.height / 2 + startY + y)] =
                        (opacityColor + newPix[newScreen.width / 2 - watermark.width / 2 + startX + x + newScreen.width * (newScreen.height / 2 - watermark.height / 2 + startY + y)]);
                }
                else { newPix[newScreen.width / 2 - watermark.width / 2 + startX + x + newScreen.width * (newScreen.height / 2 - watermark.height / 2 + startY + y)] = markPix[x + y * watermark.width]; }
                
            }
        }
        newScreen.SetPixels(newPix);
        newScreen.Apply();
        byte[] photoBytes = newScreen.EncodeToPNG();
        // The watermarked photo replaces the file the capture wrote, and masterPath, which
        // ShowPicture and the buttons use, points at it.
        string path = Application.persistentDataPath + folderName + "/Photo0" + brojka.ToString() + ".png";
        File.WriteAllBytes(path, photoBytes);
        masterPath = path;
    }
}
