/*
 * Bridges Unity and the Android activity. Outgoing methods run only outside the editor: each
 * fetches UnityPlayer's currentActivity and calls a Java method by name, passing the given path or
 * event string. Incoming methods take one string and relay by SendMessage: the picked image path
 * goes to UcitavanjeGame, and purchase or unlock events go to Glavni. Those fields must therefore
 * be assigned in the inspector.
 */
using UnityEngine;

public class Komunikacija : MonoBehaviour {
		//игровые обьекты, чтобы до них достучаться если чтото понадобиться 
		public GameObject Glavni, KontroloriOS, UcitavanjeGame;

		public void Reklame () {
		}

		public void DrugeReklame () {
		}
		
		public void Oceni () {
		}

		public void UgasiReklame () {
		}

		public void MoreApps(){
		}

		public void Facebook(string putanja){
		
		}
		//вызов нативной фейсбуковской формы для лайка сторонней страницы сайта или группы или страницы компании
		public void FaceLike(string Dogadjaj){

			Debug.Log ("FaceLike");
			if(!Application.isEditor){
								// The using blocks dispose the Java class and activity references
								// once the call returns; every outgoing method repeats this
								// pattern.
								using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
										using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
												jo.Call ("FaceLike", Dogadjaj);
										}
								}
						}	
		}

		public void GetLanguage(){

		// Outside the editor the language is always stored as "local_en" under "jezik"; in the
		// editor nothing is written.
		if(!Application.isEditor){	
				string jezik = "local_en";
				PlayerPrefs.SetString("jezik", jezik);

			}

		}
		//вызов стокового messanger для передачи обоев функции конкретного аппарата
		public void Wallpaper(string putanja){
				Debug.Log("Wallpaper");
				if(!Application.isEditor){
						using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
									jo.Call ("Wallpaper", putanja);
							}
						}
				}
		}
			// функция отправки друзьям(телеграм, вайбер и т.д.)
		public void ShareImage(string putanja){
			Debug.Log("ShareImage");
			if(!Application.isEditor){
					using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
									// The Java method here is named SharePhoto, while Share below
									// calls a method named "Share".
									jo.Call ("SharePhoto", putanja);
							}
					}
			}
		}
		//функция для сохранения в галерею	
		public void SaveImageToGallery(string putanja){
				Debug.Log("Save image to gallery");
				if(!Application.isEditor){
						using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
										jo.Call ("SaveToGallery", putanja);
								}
						}
				}

		}
		public void SaveToSD(string putanja){

		}
		//функции отправки информации во внешние приложения, для экшенов можно юзать, сторонние соцсети
		public void Share(string putanja){
						if(!Application.isEditor){
								using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
										using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
												jo.Call ("Share", putanja);
										}
								}
						}
		}
		//вызов пикера картинок
		public void UcitajSliku(){
			Debug.Log("UcitajSliku");
			if(!Application.isEditor){
					using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
									// pickImage takes no arguments, and nothing comes back to this
									// call.
									jo.Call ("pickImage");
							}
					}
			}
	}


		public void KupiSve() {

		}
		
		public void KupiMecku2() {
		
		}
		
		public void KupiMecku3() {
		
		}
		
		public void KupiMecku4() {
		
		}

		//функция обратного вызова с пути файла 
		public void PutanjaSlike(string path){
			Debug.Log ("*****"+path);
			// SendMessage needs a SlikaPutanja_novo method on some component of UcitavanjeGame; by
			// default Unity logs an error if nothing receives it.
			UcitavanjeGame.SendMessage ("SlikaPutanja_novo",path);
		}

		/// <summary>
		/// pom is never read; only the call matters, and it is forwarded as a Kupljen1 message with
		/// no argument.
		/// </summary>
		public void Kupljen1(string pom) {
		
				Glavni.SendMessage("Kupljen1");
		


		}

		public void Kupljen2(string pom) {
		
				Glavni.SendMessage("Kupljen2");
		
		
		}

		public void Kupljen3(string pom) {
		
				Glavni.SendMessage("Kupljen3");
		
		}

		public void OtkljucajSve(string pom) {

				
				Glavni.SendMessage("OtkljucajSve");
				
		
				
		}
		


}
