/*
 * Moves the object to viewport point (0.25, 0.2), 10 units from the camera.
 */
using UnityEngine;

public class PoravnajLevoDole : MonoBehaviour {
	void Start () {
		//на камеру помещается некотором точка
		this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.25f,0.2f,10));
	}
}
