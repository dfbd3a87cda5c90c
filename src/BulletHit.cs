/*
 * A bullet impact that takes a random spin. Random.Range(1, 10) returns 1 to 9, so values under 5
 * give a 4 in 9 chance to spawn debris, alternating hits[1] and hits[0]. Each piece is pushed up
 * and to a random side, then destroyed after 2 seconds.
 */
using UnityEngine;

public class BulletHit : MonoBehaviour {
	public Rigidbody2D[] hits;
	// Use this for initialization
	void Start () {
		transform.rotation = Quaternion.Euler(0,0,Random.Range(0, 360));
		
		if(Random.Range(1, 10)< 5){
			for(int i = 1; i <= Random.Range(1, 4); i++){
				Rigidbody2D temp = Instantiate(hits[i % 2], transform.position, Quaternion.Euler(0,0,0)) as Rigidbody2D;
				temp.gameObject.SetActive(true);
				Vector2 start = new Vector2(Random.Range(150f, 450f), Random.Range(250f, 650f));
				if(Random.Range(1, 10) %2 == 0){
					start.x = -start.x;
				}
				temp.AddForce(start);
				Destroy(temp.gameObject, 2.0f);
			}
		}
	}
}
