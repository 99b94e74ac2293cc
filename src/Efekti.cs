/*
 * Puts every listed particle renderer on the "text" sorting layer at start.
 */
using UnityEngine;

public class Efekti : MonoBehaviour {
		public ParticleSystem[] efekti;
	void Start () {
		foreach(ParticleSystem particle in efekti )
			particle.GetComponent<Renderer>().sortingLayerName = "text";
	}

}
