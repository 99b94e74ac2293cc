/*
 * Moves the object to viewport point (0.25, 0.8), 10 units from the camera.
 */
using UnityEngine;

public class PoravnajLevoGore : MonoBehaviour {
	void Start () {
		//на камеру помещается некотором точка
		this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.25f,0.8f,10));
	}
}
