/*
 * Sets up a stage-select screen and starts a level when its marker is tapped. On start it saves
 * the stage name, level name and level count in PlayerPrefs and reads this stage's saved progress.
 * It then moves the object named "invisible touch", and the "Effect" object, to the posList entry
 * for that progress. It leaves a kinematic copy at each earlier position and hides the original's
 * renderer. Each frame, a mouse press near a collider with that object's name stores the level
 * name plus its 1-based number and loads that scene.
 */
using UnityEngine;

public class StageCamera : MonoBehaviour {
	
	public string levelName;
	
	public Vector3[] posList;
	public int size;
	
	public string stageName;
	
	private GameObject sc = null;
	private GameObject touch = null;
	private GameObject effect = null;
	private int index = 0;


	
	// Use this for initialization
	void Start () {
		
		index = 0;
		
		sc = GameObject.Find("invisible touch");
		touch = GameObject.Find("Touch");
		effect = GameObject.Find("Effect");
		
		PlayerPrefs.SetString("CurrentStage", stageName);
		PlayerPrefs.SetString("CurrentLevel", levelName);
		PlayerPrefs.SetInt("MaxLevel", size);
		
		
		// The saved value is read as a 1-based level number, so a saved 3 gives index 2; an unset
		// key reads as 0, giving -1, which the check below clamps to the first position.
		index = PlayerPrefs.GetInt(stageName) - 1;
		print("index " + index);
		
		if(index < 0) {
			index = 0;
		}
		
		sc.transform.position = posList[index];
		sc.transform.position = new Vector3(posList[index].x, posList[index].y, 0);
		
		effect.transform.position = sc.transform.position;
		
		
		// With index 2, copies appear at posList[0] and posList[1] as markers for the earlier
		// levels.
		for(int i = 0; i < index; i++) {
			GameObject temp = Instantiate(sc, new Vector3(posList[i].x, posList[i].y, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
			temp.rigidbody2D.isKinematic = true;
		}
		
		sc.renderer.enabled = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		// 터치 및 클릭 이벤트 확인
		
		if(Input.GetMouseButtonDown(0)) {
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			// The overlap box is 1 world unit square, centred on the click point.
			Collider2D col = Physics2D.OverlapArea(new Vector2(mousePos.x - 0.5f, mousePos.y - 0.5f), new Vector2(mousePos.x + 0.5f, mousePos.y + 0.5f));
			
			if(col && col.name == sc.name) {
				
				
				print("clicked " + col.name);
				
				// With levelName "L" and index 2 this stores and then loads "L3".
				PlayerPrefs.SetString("SelectedLevel", levelName + (index + 1));
				
				Application.LoadLevel(PlayerPrefs.GetString("SelectedLevel"));
				
			}
			
			
		}
	}
}
