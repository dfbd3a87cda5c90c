/*
 * Logs which way the pointer moves vertically after a press. OnClick records the press's y
 * position and sets a flag. While the flag is set, each frame prints up or down relative to that
 * point. OnDrop clears the flag.
 */
using UnityEngine;

public class TouchScroll : MonoBehaviour {
	
	private float start = 0;
	private float end = 0;
	private bool clicked = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(clicked) {
			if((Input.mousePosition.y - start) > 0) {
				print("UP");
			} else if((Input.mousePosition.y - start) < 0) {
				print("down");
			}
			
		}
		
	}
	
	void OnClick() {
		clicked = true;
		start = Input.mousePosition.y;
		print("Clicked");
		
		
	}
	
	void OnDrop() {
		clicked = false;
		print("dropped");
	}
	
	void OnScroll() {
		print("scrolled");
	}
}
