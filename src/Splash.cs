/*
 * Fades the splash sprite in by 0.04 alpha every 0.03 s until alpha passes 1. It holds for 2 s,
 * fades out the same way until alpha drops below 0, then loads MainMenu.
 */
using UnityEngine;

public class Splash : MonoBehaviour {
	
	SpriteRenderer splash;
	// Use this for initialization
	void Start () {
		splash = GetComponent<SpriteRenderer>();
		Invoke ("SplashFadeIn", 0.03f);

	}

	void SplashFadeIn() {
		Color temp = splash.color;
		if (temp.a > 1) {
			Invoke ("SplashFadeOut", 2);
		} else {
			temp.a += 0.04f;
			splash.color = temp;
			Invoke ("SplashFadeIn", 0.03f);
		}
	}

	void SplashFadeOut() {
		Color temp = splash.color;
		if (temp.a < 0) {
			Application.LoadLevel("MainMenu");
		} else {
			temp.a -= 0.04f;
			splash.color = temp;
			Invoke ("SplashFadeOut", 0.03f);
		}
	}
}
