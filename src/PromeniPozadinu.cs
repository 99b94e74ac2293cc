/*
 * Switches the background sprite among sprites loaded from Resources/Pozadine, by number, in
 * sequence or at random. It also turns the AudioSources of six objects on or off according to the
 * "zvuk" preference. ResetPozadine returns to the empty state, so the next step in sequence starts
 * over.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromeniPozadinu : MonoBehaviour
{
    public SpriteRenderer pozadinaSprite;
    public GameObject poz1;
    public GameObject poz2;
    public GameObject poz3;
    public GameObject poz4;
    public GameObject poz5;
    public GameObject poz6;

    private int red_broj;

    /// <summary>
    /// Keeps its last value when the "zvuk" key is missing and starts at 0, so the sources are then
    /// switched off.
    /// </summary>
    private int zvuk;

    private GameObject obj;

    /// <summary>
    /// Postavlja odredjenu pozadinu
    /// </summary>
    public void SetBackground(int brojPozadine)
    {
        Sprite[] background = Resources.LoadAll<Sprite>("Pozadine/" + brojPozadine.ToString());
        pozadinaSprite.sprite = background[0];
        Resources.UnloadUnusedAssets();
    }

    public void Promeni(bool shuffle)
    {
        if (PlayerPrefs.HasKey("zvuk"))
        {
            zvuk = PlayerPrefs.GetInt("zvuk");
        }
        // In sequence the counter runs 1, 2, ... 6, 0, 1, so folder 0 is shown after 6. Shuffle
        // uses the integer Random.Range, which gives 1 to 5.
        if (!shuffle)
        {
            red_broj++;

            if (red_broj > 6)
            {
                red_broj = 0;
            }
        }
        else
        {
            red_broj = Random.Range(1, 6);
        }

        if (zvuk != 1)
        {
            poz1.GetComponent<AudioSource>().enabled = false;
            poz2.GetComponent<AudioSource>().enabled = false;
            poz3.GetComponent<AudioSource>().enabled = false;
            poz4.GetComponent<AudioSource>().enabled = false;
            poz5.GetComponent<AudioSource>().enabled = false;
            poz6.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            poz1.GetComponent<AudioSource>().enabled = true;
            poz2.GetComponent<AudioSource>().enabled = true;
            poz3.GetComponent<AudioSource>().enabled = true;
            poz4.GetComponent<AudioSource>().enabled = true;
            poz5.GetComponent<AudioSource>().enabled = true;
            poz6.GetComponent<AudioSource>().enabled = true;
        }
        
        // Only poz1 is activated here; the other five keep their state.
        poz1.SetActive(true);


        Sprite[] background = Resources.LoadAll<Sprite>("Pozadine/" + red_broj.ToString());
        pozadinaSprite.sprite = background[0];
        Resources.UnloadUnusedAssets();


    }

    /// <summary>
    /// After a reset, the next sequential call loads "Pozadine/1".
    /// </summary>
    public void ResetPozadine()
    {
        red_broj = 0;
        poz1.SetActive(false);
        poz2.SetActive(false);
        poz3.SetActive(false);
        poz4.SetActive(false);
        poz5.SetActive(false);
        poz6.SetActive(false);
        pozadinaSprite.sprite = null;
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Disables all six sources without changing whether their objects are active.
    /// </summary>
    public void UgasiZvukPozadine()
    {
        poz1.GetComponent<AudioSource>().enabled = false;
        poz2.GetComponent<AudioSource>().enabled = false;
        poz3.GetComponent<AudioSource>().enabled = false;
        poz4.GetComponent<AudioSource>().enabled = false;
        poz5.GetComponent<AudioSource>().enabled = false;
        poz6.GetComponent<AudioSource>().enabled = false;
    }
}
