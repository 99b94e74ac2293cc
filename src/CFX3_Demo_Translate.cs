/*
 * Gives the object a random starting orientation, then moves it along a local axis at a fixed
 * speed each frame.
 */
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
    public float speed = 30f; //Effect speed
    public Vector3 rotation = Vector3.forward; //Base rotation
    public Vector3 axis = Vector3.forward; //Translation axis
    public bool gravity = false; //Should we enable gravity?

    Vector3 dir;

    void Start()
    {
        dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
        // Scale multiplies per axis, so rotation acts as a mask: the default forward keeps only a
        // random z angle.
        dir.Scale(rotation);
        transform.localEulerAngles = dir;
    }
    void Update()
    {
        // Moves speed units per second along axis, in the object's own space.
        transform.Translate(axis * speed * Time.deltaTime, Space.Self);
    }
}
