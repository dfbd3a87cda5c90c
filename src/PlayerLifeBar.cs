/*
 * Updates the in-game HUD every frame from the scene's Player and StateManager, both found by name
 * in Start: the health bar's width follows the share of max HP left, the fail or success bar
 * appears on death or success, and labels show the survive countdown and kills.
 */
using UnityEngine;

public class PlayerLifeBar : MonoBehaviour {

	public UISprite sprite;
	public UISprite headIcon;
	public GameObject failBar;
	public GameObject successBar;
	public GameObject inputElements;

	public UILabel scoreLabel;
	public UILabel zt;
	public UILabel timer;
	Player player;
	float initHP;
	float initSize;


	StateManager stateM;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player")
			.GetComponent<Player>();
		stateM = GameObject.Find ("StateManager").GetComponent<StateManager> ();
		initHP = player.hp;
		initSize = sprite.drawingDimensions.z;

		inputElements = GameObject.Find ("InputElements");
		print("dimension x"+sprite.drawingDimensions.z);
		print(initSize+initSize * (player.hp / initHP));
		print(initSize*(player.hp/initHP));

		for(int i=1;i<=17;i++){
			if(PlayerPrefs.GetString("SelectedCharacter")=="character "+i){
				headIcon.spriteName = ""+i;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Start records the sprite's first width; with that at 200, hp 30 and maxHP 60, the bar
		// becomes 100 wide and 50 high.
		sprite.SetDimensions((int)(initSize*(player.hp/(float)player.maxHP)),50);

		if (player.hp <= 0) {
			failBar.SetActive(true);
		}
		if (player.isSuccess == true) {
			successBar.SetActive(true);
		}
		if (stateM.timeToSurvive<=0) {
		} else {
			timer.text = "" + ((int)(stateM.timeToSurvive)/60) + ":" + (int)(stateM.timeToSurvive)%60;
		}

		if (stateM.zombieKilled >= stateM.zombieToKill) {
			zt.text = "" + stateM.zombieToKill + "/" + stateM.zombieToKill;
		} else {
			scoreLabel.text = ""+stateM.zombieKilled;
			zt.text = "" + stateM.zombieKilled + "/" + stateM.zombieToKill;			
		}

	}
}
