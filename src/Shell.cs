/*
 * Plays its sound on every collision and removes itself 3 seconds after starting.
 */
using UnityEngine;

public class Shell : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (gameObject, 3f);
	}

	void OnCollisionEnter2D(Collision2D col) {
		GetComponent<AudioSource>().Play();
	}
}
