using UnityEngine;

/// <summary>
/// Goes back to the main menu, first resetting any pause.
/// </summary>
public class SelectStages : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		Time.timeScale=1;
		Application.LoadLevel ("MainMenu");
	}
}
