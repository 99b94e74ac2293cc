/*
 * Gates game audio on the "sound" preference, where 1 means on and a missing key counts as off.
 * Start enables or disables the music and click sources to match. The introduce methods put a clip
 * on a character button's AudioSource, found by hierarchy path, and play it only when sound is 1;
 * the Stop methods halt that same source.
 */
using UnityEngine;

public class Sound : MonoBehaviour {
		public AudioSource homeScena;
		public AudioSource click; 
		private int sound; 
		//условия при запуске
		void Start () {
			sound = PlayerPrefs.GetInt("sound",0);
				if(sound == 1)
				{ 	click.enabled = true; 
					homeScena.enabled = true;
				}
				else 
				{ 
					homeScena.enabled = false;
					click.enabled = false;
				}		
		}
		// Update is called once per frame
		void Update () {
	
		}
		//Функции для проигрывания звуков (для каждого своя)
		public	void			soundChooseGame() {
				
		}
		public	AudioClip		introduceDinah;
		public	void			PlayIntroduceDinah() {
				// This local shadows the field, so the field keeps the value read in Start.
				int sound = PlayerPrefs.GetInt ("sound", 0);
				string putanja = "Characters/Holder/ScrollRect/Holder/Button1";
				GameObject dugme = GameObject.Find (putanja);
				// The clip is assigned even with sound off, so the button's source already holds
				// it for any later Play.
				dugme.GetComponent<AudioSource>().clip = introduceDinah;
				if (sound == 1) {
			dugme.GetComponent<AudioSource>().Play ();
			// Volume is set after Play starts and applies to the clip already playing; the
			// Character4 method below never sets it.
			dugme.GetComponent<AudioSource>().volume = 1.2f;
				}
		}
		public	AudioClip		introduceAria;
		public	void			PlayIntroduceAria() {
				int sound = PlayerPrefs.GetInt ("sound", 0);
				string putanja = "Characters/Holder/ScrollRect/Holder/Button2";
				GameObject dugme = GameObject.Find (putanja);
				dugme.GetComponent<AudioSource>().clip = introduceAria;
				if (sound == 1) {
			dugme.GetComponent<AudioSource>().Play ();
			dugme.GetComponent<AudioSource>().volume = 1.2f;
				}
		}
		public	AudioClip		introducePhilip;
		public	void			PlayIntroducePhilip() {
				int sound = PlayerPrefs.GetInt ("sound", 0);
				string putanja = "Characters/Holder/ScrollRect/Holder/Button3";
				GameObject dugme = GameObject.Find (putanja);
				dugme.GetComponent<AudioSource>().clip = introducePhilip;
				if (sound == 1) {
			dugme.GetComponent<AudioSource>().Play ();
			dugme.GetComponent<AudioSource>().volume = 1.2f;
				}
		}

		public	AudioClip		introduceCharacter4;
		public	void			PlayIntroduceCharacter4() {
				int sound = PlayerPrefs.GetInt ("sound", 0);
				string putanja = "Characters/Holder/ScrollRect/Holder/Button4";
				GameObject dugme = GameObject.Find (putanja);
				dugme.GetComponent<AudioSource>().clip = introduceCharacter4;
				if (sound == 1) {
			dugme.GetComponent<AudioSource>().Play ();
				}
		}

		public	void			StopIntroduceCharacter1() {
				string putanja = "Characters/Holder/ScrollRect/Holder/Button1";
				GameObject dugme = GameObject.Find (putanja);
				dugme.GetComponent<AudioSource>().Stop();
		}

		public	void			StopIntroduceCharacter2() {
				string putanja = "Characters/Holder/ScrollRect/Holder/Button2";
				GameObject dugme = GameObject.Find (putanja);
				dugme.GetComponent<AudioSource>().Stop();
		}
		public	void			StopIntroduceCharacter3() {
				string putanja = "Characters/Holder/ScrollRect/Holder/Button3";
				GameObject dugme = GameObject.Find (putanja);
				dugme.GetComponent<AudioSource>().Stop();
		}
		public	void			StopIntroduceCharacter4() {
				string putanja = "Characters/Holder/ScrollRect/Holder/Button4";
				GameObject dugme = GameObject.Find (putanja);
				dugme.GetComponent<AudioSource>().Stop();
		}

		public	void			PlayClickSound() {

				// Without the key, the field keeps its value from Start, which was 0.
				if(PlayerPrefs.HasKey("sound"))
					sound = PlayerPrefs.GetInt("sound");

				if(sound==1) {
					
					// The source is enabled first because a disabled AudioSource does not play.
					this.click.enabled = true;
				}
				else this.click.enabled = false;

				if(sound==1)
					click.Play ();

		}	

}
