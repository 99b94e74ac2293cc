/*
 * Animates a hair sprite by cycling frames 0, 1, 2, 1 loaded from a Resources folder. The first
 * time the object is enabled, OnEnable picks the character's default folder from
 * ButtonManager.redBrojLika. ChangeHair swaps the folder and restarts the HairAnimation coroutine.
 */
using UnityEngine;
using System.Collections;
//анимация волос
public class KosaAnimSkripta : MonoBehaviour {
	
	private string pathToHair = "";
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	// при выборе персонажа
	void OnEnable () {
			//пока не выбрана пути пустые. цикл выбора основного пути в зависимости от персонажа
			if( pathToHair == ""){
				// This only runs while the path is empty, so later enables keep the folder
				// ChangeHair last set; a redBrojLika outside 0 to 3 leaves the path empty.
				if( ButtonManager.redBrojLika == 0){
					pathToHair = "Odeca/Dinah/Kosa/1";
				}else if(ButtonManager.redBrojLika == 1){
					pathToHair = "Odeca/Aria/Kosa/1";
				}else if(ButtonManager.redBrojLika == 2){
					pathToHair = "Odeca/Philip/Kosa/1";
				}else if(ButtonManager.redBrojLika == 3){
					pathToHair = "Odeca/Character4/Kosa/1";
				}
			}
		//функция смены волос
		ChangeHair (pathToHair);
	}
		// функция остановки главной корутины и смена пути на конкретные волосы
		public void ChangeHair(string path){
			pathToHair = path;
			// Stopping by string name reaches only coroutines started by that name, which is why
			// both calls use the string form.
			StopCoroutine ("HairAnimation");
			StartCoroutine ("HairAnimation");
		}
		//корутина анимации волос
		IEnumerator HairAnimation (){
				// Frames load once per restart, and the indexing below needs at least three
				// sprites in the folder.
				Sprite[] hair =  Resources.LoadAll<Sprite>(pathToHair);
				while(gameObject.activeSelf){
						// Range yields 1 to 9, and the value sets both the repeat count and the
						// speed. For example, 4 is even, so four 0.15-second cycles run, each
						// lasting about 0.6 seconds; 5 gives five 0.25-second cycles.
						int random = Random.Range (1, 10);
						if (random % 2 == 0) {
								while(random > 0){
										gameObject.GetComponent<SpriteRenderer> ().sprite = hair [0];
										yield return new WaitForSeconds (0.15f);
										yield return new WaitForEndOfFrame ();
										
										gameObject.GetComponent<SpriteRenderer> ().sprite = hair [1];
										yield return new WaitForSeconds (0.15f);
										yield return new WaitForEndOfFrame ();
										
										gameObject.GetComponent<SpriteRenderer> ().sprite = hair [2];
										yield return new WaitForSeconds (0.15f);
										yield return new WaitForEndOfFrame ();
										
										gameObject.GetComponent<SpriteRenderer> ().sprite = hair [1];
										yield return new WaitForSeconds (0.15f);
										yield return new WaitForEndOfFrame ();
										random--;
								}
						}
						else {
								while(random > 0){
										gameObject.GetComponent<SpriteRenderer> ().sprite = hair [0];
										yield return new WaitForSeconds (0.25f);
										yield return new WaitForEndOfFrame ();
										
										gameObject.GetComponent<SpriteRenderer> ().sprite = hair [1];
										yield return new WaitForSeconds (0.25f);
										yield return new WaitForEndOfFrame ();
										
										gameObject.GetComponent<SpriteRenderer> ().sprite = hair [2];
										yield return new WaitForSeconds (0.25f);
										yield return new WaitForEndOfFrame ();
										
										gameObject.GetComponent<SpriteRenderer> ().sprite = hair [1];
										yield return new WaitForSeconds (0.25f);
										yield return new WaitForEndOfFrame ();
										random--;
								}
						}
				}
		}
}
