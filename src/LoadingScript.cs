/*
 * Shows the loading screen and then switches scene. OnEnable hides the banner and scales the
 * background to the screen. Start chooses NextLevel and starts a load delayed by two seconds.
 * Update runs the same text colour timers as LoadingPhoto.
 */
using System.Collections;
using UnityEngine;

	public class LoadingScript : MonoBehaviour
	{
            //куда грузим следующую сцену
			public static string NextLevel = "";
						//обьект на послледнем слое лоадинг задник с текстом
			public GameObject textLoading;

		void OnEnable(){
				AD_tools2.HideBanner();
				AD_tools2.canShowBanner = false;
			//подгонка растояния чтоб пропорции соблюдлись на любом устройстве
			GameObject loading = GameObject.Find("Background/LOADING");
			float aspekt = Camera.main.aspect;
			// Later checks win: an aspect of 0.75 passes both of the first two checks and ends at
			// 1.95. An aspect from 0.6 to 0.63 keeps its existing scale.
			if(aspekt > 0.63)
				loading.transform.localScale = new Vector3(1.75f,1.75f,1f);
			if(aspekt > 0.7)
				loading.transform.localScale = new Vector3(1.95f,1.95f,1f);
			if(aspekt < 0.6)
				loading.transform.localScale = new Vector3(1.47f,1.47f,1f);
			}

			IEnumerator LoadScene ()
			{
					yield return new WaitForSeconds (2);
					Debug.Log ("go to " + NextLevel);
					Application.LoadLevel (NextLevel);
			}

			void Start()
			{

				if (GlavnaBiranje.loadingScene == "ScenaPlay") {
						NextLevel = "ScenaPlay";
						// Resetting the flag makes the next loading screen go to ScenaMain unless
						// something sets ScenaPlay again.
						GlavnaBiranje.loadingScene = "ScenaMain";
				} else {
						NextLevel = "ScenaMain";
				}
				
				StartCoroutine(LoadScene());
			}	
			float reverseT = 0f;
			float t=0f;
			
			
			void Update()
			{
				TextMesh textMesh = textLoading.GetComponent<TextMesh>();
				Color endColor = new Color (1f, 1f, 1f);
				Color startColor = new Color (1f, 1f, 1f);
				textMesh.color = Color.Lerp (startColor, endColor, t);
				
				if (t < 1f)
				{
						
						t += Time.deltaTime / 1.2f;
				}
				if (t >= 1f)  // Если разница равна 1:
				{
					textMesh.color = Color.Lerp (endColor, startColor, reverseT);
					if (reverseT < 1f) {
							reverseT += Time.deltaTime / 1.2f;
					}
				}

			}

	}
