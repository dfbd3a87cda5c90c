using UnityEngine;

/// <summary>
/// Restarts the current scene from a UI click.
/// </summary>
public class RestartLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		// Time scale is reset first because the pause state would otherwise carry into the
		// reloaded scene.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
}
