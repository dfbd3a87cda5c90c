using UnityEngine;

public class StagePlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/* 게임 시작으로 넘어가는 구문 */
	void OnClick() {
		// NGUI sends OnClick on press; LevelManager decides the scene.
		Application.LoadLevel(LevelManager.GetNextLevel());
	}
	
	
}
