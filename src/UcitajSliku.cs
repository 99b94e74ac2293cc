/*
 * Shows a gallery picture instead of a camera feed for the character chosen in
 * ButtonManager.redBrojLika. OnEnable turns off that character's collider, sets up the buttons for
 * a loaded picture and sends UcitajSliku to Komunikacija. A picture path comes in through
 * SlikaPutanja_novo, and Ucitavam reads that file into the shared Slika material. Update handles
 * taps the same way as the camera screen. Done runs Zavrshi, Retake runs OnEnable again, and
 * Cancel or Escape put the character back at ButtonManager.dressUpPos and restore the main UI.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;

using System.Xml.Serialization;

using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class UcitajSliku : MonoBehaviour {

    public GameObject buttonKomunikacija;
    //glavna u main menu
    public GameObject Glavna;
    
    public GameObject Zatamni;
    public GameObject ZadnjiMeni;

    public GameObject SlicicaTake;
    public GameObject SlicicaRetake;
    public Material Slika;
    public GameObject SlikaGame;
    public GameObject SlikaPrava;
    public GameObject SwitchCameraDugme;
    //odabrani likov collider, disejbluje se, enejbluje se
    private Collider mainCharacterCollider;
    public GameObject Komunikacija;
    private GameObject mainCharacter;
    private string rez = string.Empty;
    public GameObject Dugmici;
    public GameObject dodaci;
    public GameObject scena1;
    public GameObject scena2;
    public GameObject scena3;
    public GameObject scena4;
    public Collider character1;
    public Collider character2;
    public Collider character3;
    public Collider character4;
    public GameObject buttonsCategories;
    public GameObject maskBackground;
    public GameObject btnDone;

    /// <summary>
    /// Also called directly by btnRetake. Any redBrojLika outside 0 to 3 leaves mainCharacter and
    /// mainCharacterCollider as they were, which is null on the first enable.
    /// </summary>
    private void OnEnable()
    {
        if (ButtonManager.redBrojLika == 0)
        {
            mainCharacter = scena1;
            mainCharacterCollider = character1;
        }
        else if (ButtonManager.redBrojLika == 1)
        {
            mainCharacter = scena2;
            mainCharacterCollider = character2;
        }
        else if (ButtonManager.redBrojLika == 2)
        {
            mainCharacter = scena3;
            mainCharacterCollider = character3;
        }
        else if (ButtonManager.redBrojLika == 3)
        {
            mainCharacter = scena4;
            mainCharacterCollider = character4;
        }
        Zatamni.SetActive(true);
        SlicicaTake.SetActive(false);
        SlicicaRetake.SetActive(true);
        // No camera exists on this screen, so the switch button is hidden; Escape, Cancel and
        // Zavrshi show it again.
        SwitchCameraDugme.SetActive(false);
        mainCharacterCollider.enabled = false;
        buttonsCategories.SetActive(false);
        maskBackground.SetActive(false);
        btnDone.SetActive(true);
        Dugmici.transform.localPosition = new Vector3(0, 0f, -30f);

        //scale slike
        SlikaPrava.transform.localScale = new Vector3(23, 32, 1);
       
        // The same two messages are sent again by btnSlikaj.
        this.Komunikacija.SendMessage("UcitajSliku");
        buttonKomunikacija.SendMessage("ButtonClick", "ucitajslikumenu***UcitajSliku");
    }

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update ()
    {
        //Escape dugme vraca lika i zatvara ekran
        if (Input.GetKeyUp(KeyCode.Escape) && this.gameObject.activeSelf)
        {
            // Resets the character to the shared position from ButtonManager before the screen
            // closes.
            mainCharacter.transform.localPosition = ButtonManager.dressUpPos;
            mainCharacter.transform.rotation = Quaternion.Euler(0, 0, 0);
            mainCharacter.transform.rotation = Quaternion.Euler(0, 0, 0);
            UnityEngine.Debug.Log("Ucitavanje ekran reset 1");
            SwitchCameraDugme.SetActive(true);
            Zatamni.SetActive(false);
            SlikaGame.SetActive(false);
            this.Glavna.SetActive(true);
            Dugmici.transform.localPosition = new Vector3(0, -25f, -3);
            buttonsCategories.SetActive(true);
            maskBackground.SetActive(true);
            mainCharacterCollider.enabled = true;
            this.gameObject.SetActive(false);
            this.transform.parent.gameObject.SetActive(false);
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {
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
            // A button acts only when the press and the release hit the same object.
            if (rez == rezOtpustanja)
            {
                if (rezOtpustanja == "btnSlikaj")
                {
                    this.Komunikacija.SendMessage("UcitajSliku");
                    buttonKomunikacija.SendMessage("ButtonClick", "ucitajslikumenu***UcitajSliku");
                }
                else if (rezOtpustanja == "btnDone")
                {
                    buttonKomunikacija.SendMessage("ButtonClick", "ucitajslikumenu***btnDone");
                    StartCoroutine(Zavrshi());
                }
                else if (rezOtpustanja == "btnRetake")
                {
                    UnityEngine.Debug.Log("Ucitaj ponovo");

                    // Repeats the whole setup, including the picture request to Komunikacija.
                    OnEnable();
                }
                else if (rezOtpustanja == "btnCancelSlike")
                {
                    mainCharacter.transform.localPosition = ButtonManager.dressUpPos;
                    mainCharacter.transform.rotation = Quaternion.Euler(0, 0, 0);
                    buttonKomunikacija.SendMessage("ButtonClick", "ucitajslikumenu***btnCancelSlike");
                    SwitchCameraDugme.SetActive(true);
                    mainCharacterCollider.enabled = true;
                    Zatamni.SetActive(false);
                    SlikaGame.SetActive(false);
                    this.Glavna.SetActive(true);
                    buttonsCategories.SetActive(true);
                    maskBackground.SetActive(true);
                    Dugmici.transform.localPosition = new Vector3(0, -25f, -3);
                    this.gameObject.SetActive(false);
                    this.transform.parent.gameObject.SetActive(false);

                }
            }
        }
    }
    #region Ucitavanje slike sa putanje
    IEnumerator Ucitavam(string path)
    {
        UnityEngine.Debug.Log("path: " + path);
        Texture2D teks = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW("file:///" + path);

        yield return www;

        try
        {
            if (string.IsNullOrEmpty(www.error))
            {
                www.LoadImageIntoTexture(teks);
                // Clears the 270-degree rotation that the camera screen gives SlikaPrava.
                SlikaPrava.transform.localRotation = Quaternion.Euler(0, 0, 0);
                SlikaPrava.transform.localScale = new Vector3(SlikaPrava.transform.localScale.x, SlikaPrava.transform.localScale.y, SlikaPrava.transform.localScale.z);
                SlikaGame.SetActive(true);
                Slika.mainTexture = teks;
            }
            www.Dispose();
        }
        catch
        {
        }

    }
    #endregion

    #region ANDROID GALERY IMAGE LOAD
    /// <summary>
    /// Ucitava sliku sa zadate putanje
    /// </summary>
    /// <param name="path"></param>
    public void SlikaPutanja_novo(string path)
    {
        try
        {
            StartCoroutine(Ucitavam(path));
        }
        catch
        {
            return;
        }
        UnityEngine.Debug.Log("Slika putanja unity");
    }
    /// <summary>
    /// Keeps SlikaGame on, so the loaded picture stays visible, and also unloads unused assets.
    /// </summary>
    IEnumerator Zavrshi()
    {
        SlicicaTake.SetActive(true);
        SlicicaRetake.SetActive(false);
        SwitchCameraDugme.SetActive(true);
        mainCharacterCollider.enabled = true;
        ZadnjiMeni.SetActive(true);
        this.gameObject.SetActive(false);
        this.transform.parent.gameObject.SetActive(false);
        Resources.UnloadUnusedAssets();
        yield return null;
    }
    #endregion


    void AnimateButton(GameObject btn)
    {

        if (btn.name.Contains("btn"))
        {
            btn.GetComponent<Animation>()["DugmeAnim"].speed = 1;
            btn.GetComponent<Animation>().Play("DugmeAnim");
        }
    }
    /// <summary>
    /// Returns the name of the first object hit within 30 units of the main camera ray, or an empty
    /// string.
    /// </summary>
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
