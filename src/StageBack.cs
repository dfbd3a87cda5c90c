/*
 * On click, loads the level that LevelManager.PopLevel returns.
 */
using UnityEngine;

public class StageBack : MonoBehaviour {

	public string backLevel = "Stage" ;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		Application.LoadLevel(LevelManager.PopLevel());
	}
}
