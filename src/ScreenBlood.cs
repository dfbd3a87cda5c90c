/*
 * Lowers the sprite's alpha by 0.05 every 0.1 s and resets its tint to white, then deactivates the
 * object after 2 s.
 */
using UnityEngine;

public class ScreenBlood : MonoBehaviour {

	// Use this for initialization
	SpriteRenderer sr;
	void Start () {
		sr = GetComponent<SpriteRenderer>();
		Invoke ("Deactivate", 2);
		InvokeRepeating("DecreaseAlpha",0.1f,0.1f);
	}
	
	void DecreaseAlpha() {
		float newAlpha = sr.color.a;
		newAlpha-=0.05f;
		sr.color = new Color(1,1,1,newAlpha);
	}

	void Deactivate() {
		gameObject.SetActive(false);
	}
}
