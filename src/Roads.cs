/*
 * Keeps two road sprites tiling under the moving camera by leapfrogging them. add is their
 * starting gap. When the camera passes initPos in the facing direction, the rear road is moved
 * beyond the front one and the references swap, so road1 stays the left piece and road2 the right
 * one.
 */
using UnityEngine;

public class Roads : MonoBehaviour {

	public Player player;
	public GameObject road1;
	public GameObject road2;

	public float speed;
	public float leftPos;
	public float rightPos;
	public Camera mainCamera;
	int i;
	float add;
	float initPos;
	int j=1;


	// Use this for initialization
	void Start () {
		add = road2.transform.position.x - road1.transform.position.x;
		initPos = mainCamera.transform.position.x;
	}

	void Update () {
		if (player.facingRight) {
			if (mainCamera.transform.position.x > initPos + add*j) {
				print("value" + (initPos + add));
				initPos = mainCamera.transform.position.x;
				// After a right shift i is 0, so turning back left shifts as soon as the camera
				// drops below the new initPos.
				j=1;
				i=0;
				road1.transform.position = new Vector3(road2.transform.position.x+add,road1.transform.position.y,1);

				road1.GetComponent<SpriteRenderer>().sortingOrder=1;
				road2.GetComponent<SpriteRenderer>().sortingOrder=0;

				GameObject road3 = road2;
				road2 = road1;
				road1 = road3;
			}
		} else {
			if (mainCamera.transform.position.x < initPos - add*i) {
				print("value" + (initPos - add*i));
				i=1;
				j=0;
				initPos = mainCamera.transform.position.x;
				road1.GetComponent<SpriteRenderer>().sortingOrder=1;
				road2.GetComponent<SpriteRenderer>().sortingOrder=0;

				road2.transform.position = new Vector3(road1.transform.position.x-add,road2.transform.position.y,1);

				GameObject road3 = road2;
				road2 = road1;
				road1 = road3;
			}
		}
	}

}
