using UnityEngine;

public class UIHealth : MonoBehaviour {
	
	public Player player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame from the assigned Player into this object's GUIText.
		guiText.text = "Health: " + player.hp;
	}
}
