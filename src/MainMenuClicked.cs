/*
 * Keeps every object in enableList active while this component is enabled and hides them when it
 * is disabled; a click loads the MainMenu scene.
 */
using UnityEngine;

public class MainMenuClicked : MonoBehaviour {

	public GameObject [] enableList;
	// Use this for initialization
	void Start () {
			for (int i = 0; i < enableList.Length; i++) {
				enableList[i].SetActive( true );
			}
	
	}

	void OnEnable()
	{
		for (int i = 0; i < enableList.Length; i++) {
			enableList[i].SetActive( true );
		}
	}

	void OnDisable()
	{
		for (int i = 0; i < enableList.Length; i++) {
			enableList[i].SetActive( false );
		}
	}

	void OnClick()
	{
		Application.LoadLevel ("MainMenu");
	}
}
