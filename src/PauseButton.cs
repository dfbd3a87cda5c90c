/*
 * Each click flips a pressed flag. The first click freezes game time with timeScale 0, and the
 * next click restores 1.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
    
    private bool pressed = false;

    private GameObject inputElements;
    // Use this for initialization
	void Start () {
        inputElements = GameObject.Find("InputElements");
	}

    void OnClick()
    {
        pressed = !pressed;

        if (pressed)
        {
            Time.timeScale = 0.0f;
        }
        else
        {
            Time.timeScale = 1.0f;
        }
    }
}
