/*
 * Tracks level goals for a play scene. Start reads this scene's required kill count from the
 * json/level resource and hides the arrow. It also starts a 0.2 s repeating check that shows the
 * arrow once kills reach the target. While the player is alive and not yet successful, the same
 * check counts timeToSurvive down and sets survived once it drops below zero. The static
 * weaponMap, score and currentDieEnemyPosition are shared by every instance and the rest of the
 * game.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class StateManager : MonoBehaviour {
	
	static public Vector3 currentDieEnemyPosition;
	static public int score = 0;
	
	
	public int zombieToKill;
	public float timeToSurvive;
	
	
	public bool survived = true;
	
	
	public int zombieKilled = 0;
	
	public int totalCoin = 0;
    public int totalGem = 0;
	
	
	public GameObject arrow;
	
	public Sprite[] weaponSprite;
	
	public enum GameMode {
		KillAllZombie, Survive, KillMaxZombie
	}
	
	static public GameMode currentGameMode;
	
	static public Dictionary<string, string> weaponMap;
	
	private StateManager sm;
	private Player player;
	
	/// <summary>
	/// Runs once, before the type is first used. Dictionary.Add throws on a repeated key, so every
	/// key added here must be unique.
	/// </summary>
	static StateManager() {
		
		weaponMap = new Dictionary<string, string>();
		weaponMap.Add("4", "machine1");
		weaponMap.Add("Machine Gun 1", "6");
		weaponMap.Add("Machine Gun 2", "machine1");
		weaponMap.Add("Machine Gun 3", "machine3");
		weaponMap.Add("Machine Gun 4", "5");
		weaponMap.Add("Machine Gun 5", "machine2");
		
		weaponMap.Add("shotgun", "shotgun1");
		weaponMap.Add("Shot Gun 1", "16");
		weaponMap.Add("Shot Gun 2", "18");
		weaponMap.Add("Shot Gun 3", "17");
		weaponMap.Add("Shot Gun 4", "shotgun1");
		
		weaponMap.Add("hammer", "9");
		weaponMap.Add("Hammer 1", "9");
		weaponMap.Add("Hammer 2", "9");
		weaponMap.Add("Hammer 3", "8");
		
		weaponMap.Add("Laser", "1");
		
		weaponMap.Add("Laser 1", "11");
		weaponMap.Add("Laser 2", "12");
		weaponMap.Add("Laser 3", "10");
			
	}
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player").GetComponent<Player>();
		
		InvokeRepeating("UpdateScore", 0.1f, 0.2f);
		
		
		TextAsset levelJson = Resources.Load("json/level") as TextAsset;
		print(levelJson.text);
		
		JSONNode gameInfo = JSON.Parse(levelJson.text);
		
		
		// The count is looked up under "ZombieNumber" by the name of the scene that is loaded.
		zombieToKill = gameInfo["ZombieNumber"][Application.loadedLevelName].AsInt;
		
		
		print("zombie to kill " + zombieToKill);
		arrow.SetActive(false);
	}
	
	private void SelectGameType()
	{
	}
	
	void UpdateScore()
	{
		// This check sits before the early return, so the arrow can still appear after the player
		// dies or succeeds.
		if(zombieKilled >= zombieToKill)
		{
			arrow.SetActive(true);	
		}
		
		
		if(player.hp <= 0 || player.isSuccess)		return;
		
		// Subtracting the repeat interval makes timeToSurvive count in seconds: a value of 10
		// drops below zero after about 51 calls.
		timeToSurvive -= 0.2f;
		
		if(timeToSurvive < 0)
		{
			if(player.hp > 0)
			{
				survived = true;
			}
			else
			{
				survived = false;
			}
		}
		
	}
}
