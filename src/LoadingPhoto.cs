/*
 * Changes the loading text's colour each frame on two timers: t climbs to 1 first, then reverseT
 * climbs, each over about 1.2 seconds.
 */
using UnityEngine;

	public class LoadingPhoto : MonoBehaviour
	{
						//обьект на послледнем слое лоадинг задник с текстом
			public GameObject textLoading;
			float t = 0f;
			float reverseT = 0f;

			void Start()
			{
		
			}

			void Update()
			{
				TextMesh textMesh = textLoading.GetComponent<TextMesh>();
				Color endColor = new Color (1f, 1f, 1f);
				Color startColor = new Color (1f, 1f, 1f);
				textMesh.color = Color.Lerp (startColor, endColor, t);
				
				if (t < 1f)
				{
						
						// Dividing by 1.2 stretches the climb to about 1.2 seconds; t may end
						// slightly above 1.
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
