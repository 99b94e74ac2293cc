/*
 * Puts obj's renderer on the "dugmici" sorting layer once, at start.
 */
using UnityEngine;

public class ForsirajIspred_2 : MonoBehaviour {
	public GameObject obj;
	// Use this for initialization
	void Start () {
		obj.GetComponent<Renderer>().sortingLayerName = "dugmici"; 
	}
}
