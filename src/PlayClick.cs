/*
 * On click, loads the scene named levelName; if levelName is empty, it loads the scene that
 * LevelManager.GetNextLevel returns.
 */
using UnityEngine;

public class PlayClick : MonoBehaviour {
    
    

	// Use this for initialization

    private int counter = 0;

    public string levelName = "Stage";
	void Start () {
	
	}

    void OnClick()
    {
        counter++;
        if (levelName.Length > 0)
        {
            Application.LoadLevel(levelName);
        }
        else
        {
            Application.LoadLevel(LevelManager.GetNextLevel());
        }
    }
}
