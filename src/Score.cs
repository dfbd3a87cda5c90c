using UnityEngine;

/// <summary>
/// Score.
/// This script handles the score system.
/// </summary>
public class Score : MonoBehaviour {
	public int score;			//The player's score.
	private Player playerControl;
	private int previousScore;
	
	void Awake(){
		// Needs an object tagged Player with a Player component when the scene wakes.
		playerControl = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
	}
	
	
	void Update(){
		score = StateManager.score;				// The points that Health awards on a kill.
		guiText.text = "Score: " + score;			//Display the score via the GUIText.
		// Taunts once per score change, not once per point.
		if(previousScore != score)				//If the score has changed...
			playerControl.StartCoroutine(playerControl.Taunt());//Execute the taunt coroutine.
		previousScore = score;					//Store the score for comparison next frame.
	}
}
