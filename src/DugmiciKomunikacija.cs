/*
 * Sends a button name to the Android activity's callFlurry method and logs it; in the editor
 * nothing is sent or logged.
 */
using UnityEngine;
//для трекинга кликов на буттоны во флурри
public class DugmiciKomunikacija : MonoBehaviour {
		
		public void ButtonClick(string button)
		{

		 if(!Application.isEditor){
					using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
									jo.Call ("callFlurry", button);
							}
					}
					
					Debug.Log (button);
			}	
		}	
	}
