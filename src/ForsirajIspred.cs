/*
 * Puts obj's renderer on the "text" sorting layer once, at start.
 */
using UnityEngine;

public class ForsirajIspred : MonoBehaviour {
		public GameObject obj;
	// Use this for initialization
	void Start () {
		obj.GetComponent<Renderer>().sortingLayerName = "text"; 
	}
}
