/*
 * On start, logs the loaded scene's name and passes it to LevelManager.PushLevel.
 */
using UnityEngine;

public class OnLevelLoaded : MonoBehaviour {

	// Use this for initialization
	void Start () {
        print("level loaded " + Application.loadedLevelName);
        LevelManager.PushLevel(Application.loadedLevelName);
	}
    void OnLevelWasLoaded(int level) {
    }
}
