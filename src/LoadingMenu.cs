/*
 * Opens and closes loading curtains by setting the "otvori" or "zatvori" trigger on an Animator
 * found by hierarchy path. The Main methods use MenuChoose/LoadingMain, and the Scena methods use
 * MainScena/Loading. Find returns null for absent or inactive objects.
 */
using UnityEngine;

public class LoadingMenu {
		public			void	MainZatvoriZavesu(){
			GameObject LoadingMainObj = GameObject.Find("MenuChoose/LoadingMain");

			LoadingMainObj.GetComponent<Animator>().SetTrigger("zatvori");
	}
	public			void	MainOtvoriiZavesu(){
			GameObject LoadingMainObj = GameObject.Find("MenuChoose/LoadingMain");

			LoadingMainObj.GetComponent<Animator>().SetTrigger("otvori");
	}
		public			void	ScenaOtvoriZavesu(){
			GameObject LoadingMainObj = GameObject.Find("MainScena/Loading");

			LoadingMainObj.GetComponent<Animator>().SetTrigger("otvori");
	}
	public			void	ScenaZatvoriZavesu(){
			GameObject LoadingMainObj = GameObject.Find("MainScena/Loading");
			
			LoadingMainObj.GetComponent<Animator>().SetTrigger("zatvori");
	}
}
