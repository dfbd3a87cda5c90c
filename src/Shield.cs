/*
 * Plays the attached audio whenever a collider tagged Bullet enters its trigger.
 */
using UnityEngine;

public class Shield : MonoBehaviour {
	public AudioSource audio;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.tag == "Bullet") {
			audio.Play();
		}
	}
}
