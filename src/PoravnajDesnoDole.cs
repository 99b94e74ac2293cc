/*
 * Moves the object to viewport point (0.75, 0.2), 10 units from the camera.
 */
using UnityEngine;

public class PoravnajDesnoDole : MonoBehaviour {
		void Start () {
		//на камеру помещается некотором точка
		this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.75f,0.2f,10));
	}
}
