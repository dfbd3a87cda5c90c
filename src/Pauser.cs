/*
 * Releasing P toggles the pause. Because timeScale is written every frame, it overrides other
 * timeScale changes while this runs.
 */
using UnityEngine;

public class Pauser : MonoBehaviour 
{
	private bool paused = false;

    void Update()
    {
        if(Input.GetKeyUp((KeyCode.P)))
            paused = !paused;

        if(paused)
        {
            Time.timeScale = 0.0f;        
        }
        else
        {
            Time.timeScale = 1.0f;
        
        }
    }


}
