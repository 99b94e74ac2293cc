/*
 * Fits the splash image to the screen aspect on enable and counts launches in PlayerPrefs. After
 * two seconds it loads the scene named by the static NextLevel, which is set to ScenaMain when the
 * current scene is Splash.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{

    public GameObject ucitajSaServera;

    public static string NextLevel = "";
    int brUlaza = 0;

    void OnEnable()
    {
        
		Debug.Log("Splash");
        GameObject splashImage = GameObject.Find("Splash/image");

        // The checks run in order, so an aspect above 0.7 ends at 1.95, and an aspect from 0.6 to
        // 0.63 keeps the image's own scale.
        float aspekt = Camera.main.aspect;
        if (aspekt > 0.63f)
        {
            splashImage.transform.localScale = new Vector3(1.75f, 1.75f, 1f);
        }
        if (aspekt > 0.7f)
		{
			splashImage.transform.localScale = new Vector3(1.95f, 1.95f, 1f);
		}
        if (aspekt < 0.6f)
        {
            splashImage.transform.localScale = new Vector3(1.47f, 1.47f, 1f);
        }
    }

    void Start()
    {
        // Reads the launch count, defaulting to 0, and stores it plus one, so the first launch
        // saves 1.
        brUlaza = PlayerPrefs.GetInt("brUlaza", 0);

        brUlaza++;

        PlayerPrefs.SetInt("brUlaza", brUlaza);

        // This flag is written as Yes on every start, not only the first.
        PlayerPrefs.SetString("PrviUlazReklama", "Yes");

        if (Application.loadedLevelName == "Splash")
        {
            NextLevel = "ScenaMain";
        }
        StartCoroutine(LoadScene());
    }


    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(2);
        Debug.Log(NextLevel);
        
        // If the current scene is not Splash and nothing else has set NextLevel, the name passed
        // here is empty.
        Application.LoadLevel(NextLevel);
        
    }
    public void Lokalizacija(string jezik)
    {
        // Stores the given language string under jezik without checking it.
        PlayerPrefs.SetString("jezik", jezik);
    }
}
