/*
 * Drives the settings dialog. It restores the music and sound toggles and a slider handle from
 * stored preferences and the global listener volume, and it flips those settings when the toggles
 * are used. Each toggle plays a click, works out the new state from the stored value (1 means on,
 * 0 or missing means off), updates icons and audio, notifies buttonKomunikacija through
 * SendMessage, and only then saves the preference. Music follows the homeSound object, and sound
 * follows the volume of eight narration AudioSources.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingMenu : MonoBehaviour {
    private Vector3 pocetakMis;
    private Vector3 pocetnaSlider;


    public GameObject buttonKomunikacija;
    public GameObject settingDialog;
    public Transform slider;
    public Sound voice;

    [Header("Pricanje")]
    public AudioSource prica11;
    public AudioSource prica12;
    public AudioSource prica21;
    public AudioSource prica22;
    public AudioSource prica31;
    public AudioSource prica32;
    public AudioSource prica41;
    public AudioSource prica42;

    [Header("Dugmici za kontrolu zvuka")]
    public GameObject  musicON;
    public GameObject  musicOFF;
    public GameObject  soundON;
    public GameObject  soundOFF;

    public GameObject homeSound;

    private bool zvuk = true;
    private bool sound = true;
    // Use this for initialization
    void Start () {

        // GetInt yields 0 for a missing key, so both settings start off on first launch.
        int zvukTmp = PlayerPrefs.GetInt("zvuk");
        int soundTmp = PlayerPrefs.GetInt("sound");


        Debug.Log("sound" + soundTmp);
        Debug.Log("zvuk" + zvukTmp);
        if (zvukTmp == 1)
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


        // Only the icons are set here; the prica volumes stay as they are until SoundControl runs.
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

        Debug.Log("Volume: " + AudioListener.volume);
        // The handle's x is offset from the volume: volume 0 places it at 1.8 and volume 0.5 at
        // 2.3.
        slider.position = new Vector3(AudioListener.volume + 1.8f, slider.position.y, slider.position.z);
    }
	
	// Update is called once per frame
	void Update () {

    }
     
    /// <summary>
    /// Returns the name of the first transform hit within 30 units, or an empty string.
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

    /// <summary>
    /// Buttons whose names lack "btn" are ignored; the rest play the "DugmeAnim" clip at normal
    /// speed.
    /// </summary>
    private void AnimateButton(GameObject btn)
    {
        if (btn.name.Contains("btn"))
        {
            btn.GetComponent<Animation>()["DugmeAnim"].speed = 1.0f;
            btn.GetComponent<Animation>().Play("DugmeAnim");

        }
    }

    public void CloseDialog()
    {
        voice.PlayClickSound();
        // Deactivating the dialog's own object also stops its Update calls.
        gameObject.SetActive(false);
        
    }

    /// <summary>
    /// AudioListener.volume is global, so unlike the two toggles this scales every sound in the
    /// game.
    /// </summary>
    public void ChangeVolume(Slider slider)
    {

        AudioListener.volume = slider.value;
        Debug.Log("Volume:" + AudioListener.volume);
    }


    public void MusicControl()
    {
        voice.PlayClickSound();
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

        // A stored 0 or missing key turns music on and saves 1; any other value turns it off and
        // saves 0.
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
            homeSound.SetActive(true);
            homeSound.GetComponent<AudioSource>().enabled = true;
            control = 1;
        }
        else
        {
            musicOFF.SetActive(true);
            musicON.SetActive(false);
            homeSound.SetActive(false);
            control = 0;
        }
        // SendMessage runs the receiver's ButtonClick right away, before the new value is saved,
        // so a receiver reading "zvuk" there still sees the old one.
        buttonKomunikacija.SendMessage("ButtonClick", "settingmenu***dugmeMusic");
        PlayerPrefs.SetInt("zvuk", control);
    }

    public void SoundControl()
    {
        voice.PlayClickSound();
        int control = 0;
        int tmpControl ;
        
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
        Debug.Log("#soundTmp" + tmpControl);

        if(sound)
        {
            soundON.SetActive(true);
            soundOFF.SetActive(false);
            
            // On sets each narration source to 0.9 and off sets it to 0, so any earlier volume is
            // not kept.
            prica11.volume = 0.9f;
            prica12.volume = 0.9f;
            prica21.volume = 0.9f;
            prica22.volume = 0.9f;
            prica31.volume = 0.9f;
            prica32.volume = 0.9f;
            prica41.volume = 0.9f;
            prica42.volume = 0.9f;
            control = 1;
        }
        else
        {
            soundON.SetActive(false);
            soundOFF.SetActive(true);

            prica11.volume = 0f;
            prica12.volume = 0f;
            prica21.volume = 0f;
            prica22.volume = 0f;
            prica31.volume = 0f;
            prica32.volume = 0f;
            prica41.volume = 0f;
            prica42.volume = 0f;
            control = 0;
        }
        // As in MusicControl, the message goes out before "sound" is saved.
        buttonKomunikacija.SendMessage("ButtonClick", "settingmenu***dugmeSound");
        PlayerPrefs.SetInt("sound", control);
    }
}
