/*
 * Sets up the main play screen: on enable it scales the background sprite to the camera aspect,
 * and on start it restores the music and sound toggle icons and the background music object from
 * the stored "zvuk" and "sound" preferences. It then sets two static AD_tools2 fields and calls
 * AD_tools2.ShowBanner. MusicControl and SoundControl flip those preferences when the on-screen
 * toggles are used. A stored 1 means on and 0 or a missing key means off, which is the same rule
 * SettingMenu and PromeniPozadinu read.
 */
using UnityEngine;

public class Glavna : MonoBehaviour {

    public GameObject parser;
    public GameObject scena1;
    public GameObject scena2;
    public GameObject scena3;
    public GameObject scena4;
    public GameObject musicON;
    public GameObject musicOFF;
    public GameObject soundON;
    public GameObject soundOFF;

    public GameObject backMusic;

    public Transform panelBottom;

    #region privatePromenljive

    private bool zvuk = true;
    private bool sound = true;
    #endregion
    /// <summary>
    /// The checks run in order, so a later match overwrites an earlier one. Aspect 0.75 first gets
    /// 1.75 and then 1.95, aspect 0.5625 gets 1.55, and an aspect from 0.6 to 0.63 keeps whatever
    /// scale the background already had.
    /// </summary>
    void OnEnable()
    {
        GameObject back = GameObject.Find("MainScena/Background");
        float cameraAspekt = Camera.main.aspect;
        if (cameraAspekt > 0.63)
        {
            back.transform.localScale = new Vector3(1.75f, 1.75f, 1.0f);
        }

        if (cameraAspekt > 0.7)
        {
            back.transform.localScale = new Vector3(1.95f, 1.95f, 1.0f);
        }
        if (cameraAspekt < 0.6)
        {
            back.transform.localScale = new Vector3(1.55f, 1.55f, 1.0f);
        }
    }

    // Use this for initialization
    void Start () {
        AD_tools2.aktivan_deo_igre = "igra";
        AD_tools2.canShowBanner = true;


        // GetInt returns 0 for a missing key, so on first launch music and sound both start in the
        // off state.
        int zvukTmp = PlayerPrefs.GetInt("zvuk");
        int soundTmp = PlayerPrefs.GetInt("sound");
        if (zvukTmp == 1)
        {
            musicON.SetActive(true);
            musicOFF.SetActive(false);
            backMusic.SetActive(true);
            backMusic.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            musicOFF.SetActive(true);
            musicON.SetActive(false);
            backMusic.SetActive(false);
        }

        // Only the icons change here; no audio source is touched for the sound setting.
        if (soundTmp == 1)
        {
            soundON.SetActive(true);
            soundOFF.SetActive(false);
        }
        else
        {
            soundON.SetActive(false);
            soundOFF.SetActive(true);
        }

        AD_tools2.ShowBanner();
    }

    // Update is called once per frame
    void Update () {
    }

    private void LateUpdate()
    {
    }

    /// <summary>
    /// Returns the name of the transform hit by a ray through the given screen point within 30
    /// units, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct(Vector3 screenPoint)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(screenPoint + Vector3.forward * 4.71f); // punjen
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

    public GameObject GetScena1()
    {
        return scena1;
    }

    public GameObject GetScena2()
    {
        return scena2;
    }

    public GameObject GetScena3()
    {
        return scena3;
    }

    public GameObject GetScena4()
    {
        return scena4;
    }

    /// <summary>
    /// Toggles music: a stored 0 or missing key turns it on and writes 1, and any other value turns
    /// it off and writes 0. Unlike Start, this leaves the AudioSource enabled flag as it is.
    /// </summary>
    public void MusicControl()
    {

        int control = 0;
        int tmpControl;
        if (PlayerPrefs.HasKey("zvuk"))
        {
            tmpControl = PlayerPrefs.GetInt("zvuk");
        }
        else
        {
            tmpControl = 0;
        }

        if (tmpControl == 0)
        {
            zvuk = true;
        }
        else
        {
            zvuk = false;
        }


        if (zvuk)
        {
            musicON.SetActive(true);
            musicOFF.SetActive(false);
            backMusic.SetActive(true);
            control = 1;
        }
        else
        {
            musicOFF.SetActive(true);
            musicON.SetActive(false);
            backMusic.SetActive(false);
            control = 0;
        }
        PlayerPrefs.SetInt("zvuk", control);
    }

    /// <summary>
    /// Same toggle as MusicControl, but for "sound", and only the two icons follow the new state.
    /// </summary>
    public void SoundControl()
    {
        int control = 0;
        int tmpControl;

        if (PlayerPrefs.HasKey("sound"))
        {
            tmpControl = PlayerPrefs.GetInt("sound");
        }
        else
        {
            tmpControl = 0;
        }


        if (tmpControl == 0)
        {
            sound = true;
        }
        else
        {
            sound = false;
        }

        if (sound)
        {
            soundON.SetActive(true);
            soundOFF.SetActive(false);
            control = 1;
        }
        else
        {
            soundON.SetActive(false);
            soundOFF.SetActive(true);
            control = 0;
        }
        PlayerPrefs.SetInt("sound", control);
    }


}
