/*
 * Button handler that loads the next numbered level, wrapping to 1 past the MaxLevel pref. It
 * raises the current stage's saved level when needed and resets time scale first.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class SelectNextLevel : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		// The first run of digits in the scene name is the level number, e.g. "Forest12" gives 12.
		int levelNumber = int.Parse(Regex.Match (Application.loadedLevelName, @"\d+").Value);
		levelNumber++;
		if (levelNumber > PlayerPrefs.GetInt("MaxLevel")) {
			levelNumber = 1;
		}

		string currentStage = PlayerPrefs.GetString("CurrentStage");
		if(PlayerPrefs.GetInt(currentStage)<=levelNumber) {
			PlayerPrefs.SetInt(currentStage,levelNumber);
		}

		Time.timeScale = 1;
		Application.LoadLevel (PlayerPrefs.GetString ("CurrentLevel") + levelNumber);
	}
}
