/*
 * Plays interface sounds and character voice lines, but only when the PlayerPrefs int "sound" is
 * 1; a missing key reads as 0, which keeps everything silent. Each voice method finds its
 * character by hierarchy path, assigns that character's AudioSource the next clip from its array
 * and advances the shared counter brojacGlasa.
 */
using UnityEngine;

public class Voice : MonoBehaviour
{
	//glasovi likova
	public AudioClip[] dinahVoices;
	public AudioClip[] ariaVoices;
	public AudioClip[] philipVoices;
	public AudioClip[] character4Voices;
	//zvuci interfejsa
	public AudioSource kamera;
	public AudioSource klik;
	public AudioSource loading;
	public AudioSource klikPostavljanjeOdece;
	public AudioSource klikSwipe;
	//brojac glasa, posle poslednjeg glas ide od pocetka
	private int brojacGlasa = 0;
	public void PlaySwipe()
	{
		int sound = PlayerPrefs.GetInt("sound");
		if (sound == 1)
		{
			//zvuk za swipe
			klikSwipe.GetComponent<AudioSource>().Play();
		}
	}
	public void PlayPostaviOdecu()
	{
		int sound = PlayerPrefs.GetInt("sound");
		if (sound == 1)
		{
			//zvuk postavljanja odece
			klikPostavljanjeOdece.GetComponent<AudioSource>().Play();
		}
	}
	public void PlaySoundLoading()
	{
		int sound = PlayerPrefs.GetInt("sound");
		if (sound == 1)
		{
			loading.GetComponent<AudioSource>().Play();
		}
	}
    /// <summary>
    /// Stops the loading sound whatever the "sound" setting is.
    /// </summary>
    public void UgasiSoundLoading()
    {
        loading.GetComponent<AudioSource>().Stop();
    }
    public void PlaySoundKlik()
	{
		int sound = PlayerPrefs.GetInt("sound");
		if (sound == 1)
		{
			klik.GetComponent<AudioSource>().Play();
		}
	}
	public void PlaySoundKamera()
	{
		int sound = PlayerPrefs.GetInt("sound");
		if (sound == 1)
		{
			kamera.GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// pusta sledeci glas lika redom
	/// </summary>
	public void DinahPrica()
    {
        int sound = PlayerPrefs.GetInt("sound");
        GameObject lik = GameObject.Find("Scena1/Character1");
        // The counter wraps before it is used, so the index stays within this character's array.
        if (brojacGlasa >= dinahVoices.Length)
        {
            brojacGlasa = 0;
        }

        // The clip is assigned and the counter advanced even when sound is off, so the order keeps
        // moving while muted.
        lik.GetComponent<AudioSource>().clip = dinahVoices[brojacGlasa];
        brojacGlasa++;

        if (sound == 1)
        {
            lik.GetComponent<AudioSource>().Play();
        }

    }

    public void AriaPrica()
    {
        int sound = PlayerPrefs.GetInt("sound");

        GameObject lik = GameObject.Find("Scena2/Character2");
        if (brojacGlasa >= ariaVoices.Length)
        {
            brojacGlasa = 0;
        }
        lik.GetComponent<AudioSource>().clip = ariaVoices[brojacGlasa];
        brojacGlasa++;
        if (sound == 1)
        {
            lik.GetComponent<AudioSource>().Play();
        }

    }

    public void PhilipPrica()
    {
        int sound = PlayerPrefs.GetInt("sound");
        GameObject lik = GameObject.Find("Scena3/Character3");
        if (brojacGlasa >= philipVoices.Length)
        {
            brojacGlasa = 0;
        }
        lik.GetComponent<AudioSource>().clip = philipVoices[brojacGlasa];
        brojacGlasa++;
        if (sound == 1)
        {
            lik.GetComponent<AudioSource>().Play();
        }

    }

    public void Character4Prica()
    {
        int sound = PlayerPrefs.GetInt("sound");
        GameObject lik = GameObject.Find("Scena4/Character4");
        if (brojacGlasa >= character4Voices.Length)
        {
            brojacGlasa = 0;
        }
        lik.GetComponent<AudioSource>().clip = character4Voices[brojacGlasa];
        brojacGlasa++;
        if (sound == 1)
        {
            lik.GetComponent<AudioSource>().Play();
        }

    }
}
