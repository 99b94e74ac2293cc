/*
 * Runs the in-game camera screen for the character whose index is in ButtonManager.redBrojLika:
 * OnEnable picks that character's scene object and collider, turns the collider off and starts
 * StartCamera, which plays a WebCamTexture onto the shared Slika material. Update turns taps into
 * actions by raycasting on press and again on release. Take and Retake either stop the feed or
 * start it again, btnFrontKamera switches between device 0 and device 1, Done runs ZavshiSlikanje,
 * and Cancel or Escape run Reset. KameraAktivna, TeksturaKamera and red_brojKamere are shared by
 * all of these paths.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Xml.Serialization;

public class SlikanjeSkripta : MonoBehaviour
{
    //u main menu
    public GameObject buttonKomunikacija;
    public GameObject Glavna;
    public GameObject Zatamni;
    public GameObject SlikaPrava;
    public GameObject Dugmici;
    public GameObject ZadnjiMeni;
    public GameObject SlicicaTake;
    public GameObject SlicicaRetake;
    public GameObject btnDone;
    public Material Slika;
    //dodato Slika game
    public GameObject SlikaGame;
    public GameObject SwitchCameraDugme;
    //za reset kamere
    public GameObject mainCamera;
    
    public Voice sounds;
    /// <summary>
    /// True from TeksturaKamera.Play in StartCamera until a Stop call; Take and Retake check it to
    /// decide between stopping the live feed and starting a new one.
    /// </summary>
    private bool KameraAktivna;
    private WebCamTexture TeksturaKamera;
    /// <summary>
    /// Index into WebCamTexture.devices; btnFrontKamera toggles it between 0 and 1. OnEnable never
    /// resets it, so the last chosen camera is used again on the next visit.
    /// </summary>
    private int red_brojKamere = 0;
    public string deviceName = "";
    /// <summary>
    /// Name of the object hit on mouse-down, or empty. The release handler compares it with the
    /// object hit on mouse-up.
    /// </summary>
    private string rez = string.Empty;
    //kolideri likova, kolider izabranog lika se gasi dok traje slikanje
    public Collider collider1;
    public Collider collider2;
    public Collider collider3;
    public Collider collider4;
    //za brzi povratak na main char
    public GameObject scena1;
    public GameObject scena2;
    public GameObject scena3;
    public GameObject scena4;
    /// <summary>
    /// Width divided by height of the live feed, e.g. 1280x720 gives about 1.78; StartCamera uses
    /// it to size SlikaPrava.
    /// </summary>
    private float myAspect;
    public TextMesh test;
    //izabrani lik i njegov kolider
    private GameObject character;
    private Collider mainCollider;
    private int brojLika;
    public GameObject buttonsCategories;
    public GameObject maskBackground;
    public GameObject menuSlikanje;
    /// <summary>
    /// Any redBrojLika value other than 0 to 3 leaves character and mainCollider as they were,
    /// which is null on the first enable, so the mainCollider line would throw.
    /// </summary>
    private void OnEnable()
    {
        //stavlja u temp varijablu brojac lika po kome skida kolider
        brojLika = ButtonManager.redBrojLika;
        UnityEngine.Debug.Log("*SLIKANJE*" + brojLika.ToString());
        if (brojLika == 0)
        {
            character = scena1;
            mainCollider = collider1;
        }
        else if (brojLika == 1)
        {
            character = scena2;
            mainCollider = collider2;
        }
        else if (brojLika == 2)
        {
            character = scena3;
            mainCollider = collider3;
        }
        else if (brojLika == 3)
        {
            character = scena4;
            mainCollider = collider4;
        }
        //ujedno zabranjuje ostale dodire
        mainCollider.enabled = false;
        SlicicaTake.SetActive(true);
        SlicicaRetake.SetActive(false);
        btnDone.SetActive(false);
        Zatamni.SetActive(true);
        // A starting size only; StartCamera replaces it once the feed reports its real dimensions.
        SlikaPrava.transform.localScale = new Vector3(23, 32, 1);
        StartCoroutine(StartCamera());
    }
    //pusta kameru i namesta velicinu slike u odnosu na odnos stranica kamere
    IEnumerator StartCamera()
    {
        Zatamni.SetActive(false);
        buttonsCategories.SetActive(false);
        maskBackground.SetActive(false);
        // Moves the button group forward to z -30 for the camera view; Reset moves it back to -3.
        Dugmici.transform.localPosition = new Vector3(0, -25f, -30f);
        Resources.UnloadUnusedAssets();
        WebCamDevice[] devices = WebCamTexture.devices;
        try
        {
            Resources.UnloadUnusedAssets();
            if (WebCamTexture.devices != null)
            {
                deviceName = devices[red_brojKamere].name;
            }
            //gasi switch camera dugme ukoliko nema dve kamere
            if(devices.Length < 2)
            {
                SwitchCameraDugme.SetActive(false);
            }
            Resolution rezolucija = Screen.currentResolution;
            int sirina, visina;
            // Screens narrower than 1600 pixels are used as they are; wider ones shrink by 0.65,
            // e.g. 1920x1080 becomes 1248x702.
            if (rezolucija.width < 1600)
            {
                sirina = rezolucija.width;
                visina = rezolucija.height;
            }
            else
            {
                sirina = (int)(rezolucija.width * 0.65);
                visina = (int)(rezolucija.height * 0.65);
            }
            UnityEngine.Debug.Log("Sirina: " + sirina+ " Visina: " +visina);

            TeksturaKamera = new WebCamTexture(deviceName);
            SlikaGame.SetActive(true);
            //kamera se pali sa play ovde 
            TeksturaKamera.Play();
            KameraAktivna = true;

            // Every renderer that uses the Slika material now shows the live camera image.
            Slika.mainTexture = TeksturaKamera;
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex);
            Reset();
            yield break;
        }
        // A new WebCamTexture reports a small size until frames arrive; the loop waits two frames
        // before each check and only continues once the height is 50 or more.
        while (TeksturaKamera.height < 50)
        {
            //ceka da kamera vrati pravu velicinu slike
            yield return null;
            yield return null;
        }
        myAspect = (float)this.TeksturaKamera.width / this.TeksturaKamera.height;

        // Both cameras rotate the preview 270 degrees on z. The front camera also gets a negative
        // x scale to mirror it, e.g. an aspect of 1.78 gives an x scale of about -39.2 instead of
        // 39.2.
        if (devices[red_brojKamere].isFrontFacing)
        {
            SlikaPrava.transform.localRotation = Quaternion.Euler(0, 0, 270);
            SlikaPrava.transform.localScale = new Vector3(-22 * myAspect, 22, SlikaPrava.transform.localScale.z);
        }
        else
        {
            //scale slike
            SlikaPrava.transform.localRotation = Quaternion.Euler(0, 0, 270);
            SlikaPrava.transform.localScale = new Vector3(22 * myAspect, 22, SlikaPrava.transform.localScale.z);
        }

    }
    /// <summary>
    /// Runs after btnDone. All of its work happens inside StartCoroutine before the first yield, so
    /// deactivating this object does not cut it short. Unlike Reset, it leaves SlikaGame on, so the
    /// captured frame stays visible.
    /// </summary>
    IEnumerator ZavshiSlikanje()
    {
        if (KameraAktivna)
        {
            KameraAktivna = false;
            TeksturaKamera.Stop();
        }
        SlicicaTake.SetActive(true);
        SlicicaRetake.SetActive(false);
        btnDone.SetActive(false);
        UnityEngine.Debug.Log("Stopira kameru");
        mainCollider.enabled = true;
        ZadnjiMeni.SetActive(true);
        this.gameObject.SetActive(false);
        menuSlikanje.SetActive(false);
        this.transform.parent.gameObject.SetActive(false);
        Zatamni.SetActive(false);
        yield return null;
    }
    void Update()
    {
        //Escape dugme gasi kameru
        if (Input.GetKeyUp(KeyCode.Escape) && this.gameObject.activeSelf)
        {
            if (KameraAktivna)
            {
                KameraAktivna = false;
                TeksturaKamera.Stop();
                buttonKomunikacija.SendMessage("ButtonClick", "kamera***escape");
            }
            Reset();
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {
                // Taps on Zatamni are recorded but neither animated nor acted on; the release
                // handler ignores them too.
                if(rez != "Zatamni")
                {
                    AnimateButton(GameObject.Find(rez));   
                }
                
            }
        }
        if (Input.GetMouseButtonUp(0) && rez != string.Empty && rez != "Zatamni")
        {
            AnimateButton(GameObject.Find(rez));
            string rezOtpustanja = RaycastFunct(Input.mousePosition);
            // A button acts only when the press and the release hit the same object, so dragging
            // off a button cancels it.
            if (rez == rezOtpustanja)
            {
                if (rezOtpustanja == "btnTake")
                {
                    // Stopping the feed ends the live preview and swaps Take for Retake plus Done;
                    // when the feed is already stopped, this starts the camera again.
                    if (KameraAktivna)
                    {
                        TeksturaKamera.Stop();
                        KameraAktivna = false;
                        SlicicaTake.SetActive(false);
                        SlicicaRetake.SetActive(true);
                        btnDone.SetActive(true);
                        sounds.PlaySoundKamera();
                        buttonKomunikacija.SendMessage("ButtonClick", "kamera***btnSlikaj");
                    }
                    else
                    {
                        SlicicaTake.SetActive(true);
                        SlicicaRetake.SetActive(false);
                        btnDone.SetActive(false);
                        sounds.PlaySoundKamera();
                        StartCoroutine(StartCamera());
                    }
                }
                else if (rezOtpustanja == "btnRetake")
                {
                    if (KameraAktivna)
                    {
                        TeksturaKamera.Stop();
                        KameraAktivna = false;
                        SlicicaTake.SetActive(false);
                        SlicicaRetake.SetActive(true);
                        btnDone.SetActive(true);
                        sounds.PlaySoundKamera();
                        buttonKomunikacija.SendMessage("ButtonClick", "kamera***btnRetake");
                    }
                    else
                    {
                        // Unlike btnTake, Retake sends its message in both branches before it
                        // starts the camera again.
                        buttonKomunikacija.SendMessage("ButtonClick", "kamera***btnRetake");
                        SlicicaTake.SetActive(true);
                        SlicicaRetake.SetActive(false);
                        btnDone.SetActive(false);
                        sounds.PlaySoundKamera();
                        StartCoroutine(StartCamera());
                    }
                }
                else if (rezOtpustanja == "btnDone")
                {
                    buttonKomunikacija.SendMessage("ButtonClick", "kamera***btnDone");
                    //nastavlja se u ZavrsiSlikanje coroutine
                    StartCoroutine(ZavshiSlikanje());
                }
                else if (rezOtpustanja == "btnCancelSlike")
                {
                    if (KameraAktivna)
                    {
                        KameraAktivna = false;
                        TeksturaKamera.Stop();
                        sounds.PlaySoundKlik();
                        buttonKomunikacija.SendMessage("ButtonClick", "kamera***btnCancelSlike");
                    }
                    // izlazi napolje
                    Reset();
                    UnityEngine.Debug.Log("Slikanje ekran reset 2");
                }
                else if (rezOtpustanja == "btnFrontKamera")
                {
                    //prebacuje izmedju prednje i zadnje kamere
                    TeksturaKamera.Stop();
                    sounds.PlaySoundKlik();
                    if (red_brojKamere == 0)
                    {
                        red_brojKamere = 1;
                    }
                    else
                    {
                        red_brojKamere = 0;
                    }
                    
                    buttonKomunikacija.SendMessage("ButtonClick", "kamera***btnFrontKamera");
                    StartCoroutine(StartCamera());
                }
            }
        }
    }
    /// <summary>
    /// Restores the character's transform, the category buttons, the mask and the button position,
    /// turns the collider back on, and hides the photo, this object and its parent. It also turns
    /// off the character's Animator.
    /// </summary>
    void Reset()
    {
        character.transform.position = new Vector3(0, 5, 0);
        character.transform.localScale = new Vector3(1, 1, 1);
        character.transform.rotation = Quaternion.Euler(0, 0, 0);
        SlicicaTake.SetActive(true);
        SlicicaRetake.SetActive(false);
        btnDone.SetActive(false);
        SlikaGame.SetActive(false);
        Zatamni.SetActive(false);
        buttonsCategories.SetActive(true);
        Dugmici.transform.localPosition = new Vector3(0, -25, -3);
        mainCollider.enabled = true;
        maskBackground.SetActive(true);
        this.transform.parent.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
        character.GetComponent<Animator>().enabled = false;
        character.transform.position = new Vector3(0, 0, 0);
        character.transform.localScale = new Vector3(1, 1, 1);
        character.transform.rotation = Quaternion.Euler(0, 0, 0);
    }
    /// <summary>
    /// Waits one second, then loads the scene named "Loading".
    /// </summary>
    IEnumerator NaPocetak()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Loading");
    }
    //pomocna metoda dugmeta
    void AnimateButton(GameObject btn)
    {
        
        if (btn.name.Contains("btn"))
        {
            btn.GetComponent<Animation>()["DugmeAnim"].speed = 1;
            btn.GetComponent<Animation>().Play("DugmeAnim");
        }
    }
    //raycast vraca ime objekta na koji je kliknuto
    string RaycastFunct(Vector3 screenPoint)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(screenPoint + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;

    }
}
