/*
 * A pooled projectile that explodes when it touches enemies, zombies, drums, bounds or ground.
 * Awake makes one ground-explosion and one circle effect per rocket and keeps them inactive.
 * OnExplode shows both where the rocket is, shakes the camera and damages what lies on the Enemy
 * layer within explosionRadius. It then hands the rocket back to ObjectManager, while timed
 * Invokes hide the effects later.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {

	public GameObject explosionCircle;
	public GameObject groundExplosion;

	CameraShake cShake;

	GameObject myExplosion;
	GameObject myCircle;

	bool isExplode;

	public float explosionRadius = 6;
	// Use this for initialization
	void Start () {
		cShake = GameObject.Find ("Main Camera").GetComponent<CameraShake>();
	}

	void Recycle() {
		ObjectManager.instance.RecycleRocket (gameObject);
	}

	void Awake(){
		if(!myExplosion){
			myExplosion = Instantiate(groundExplosion, transform.position, Quaternion.Euler(0,0,0)) as GameObject;
			myExplosion.name = gameObject.name + " " + groundExplosion.name;
			myExplosion.SetActive(false);    
		}
		if(!myCircle){
			myCircle = Instantiate(explosionCircle, transform.position, Quaternion.Euler(0,0,0)) as GameObject;
			myCircle.name = gameObject.name + " " + myCircle.name;
			myCircle.SetActive(false);    
		}
	}
	// A rocket taken from the pool again may explode again.
	void OnEnable(){
		isExplode = false;
	}
	void OnExplode(){
		// isExplode makes further triggers do nothing until the rocket is recycled.
		if (isExplode) return;
		isExplode = true;
		// Drops pending hide calls from an earlier explosion, so they can't switch off the effects
		// about to be shown.
		CancelInvoke();
		myExplosion.SetActive(true);
		myExplosion.transform.position = transform.position;
		
		myCircle.SetActive(true);
		myCircle.transform.position = transform.position;
		// Circle scale is radius/10, so the default 6 gives 0.6.
		myCircle.transform.localScale = new Vector3(explosionRadius/10, explosionRadius/10,1);

		// Shake baby!
		cShake.Shake (0.05f, 0.002f);
		Invoke ("RecycleCircle", 0.08f);
		Invoke ("RecycleExplosion", 4f);
		// A mask holding only the Enemy layer's bit, so the overlap ignores every other layer.
		int layerMask = 1 << LayerMask.NameToLayer("Enemy");
		Collider2D[] hit = Physics2D.OverlapCircleAll (new Vector2(transform.position.x,transform.position.y),explosionRadius,layerMask);
		for (int i=0; i<hit.Length; i++) {
			if (hit[i].tag == "Zombie") {
				hit[i].gameObject.GetComponent<Health>().Hurt(5, new Vector3(0,0,0));
			} else if (hit[i].tag == "ZombieHead") {
				hit[i].gameObject.GetComponent<ZombieHead>().hp = 0;
				hit[i].gameObject.GetComponent<ZombieHead>().Hurt(1);
			} else if (hit[i].tag == "Drum" && gameObject.name.Contains("rocket")) {
				hit[i].GetComponent<Drum>().Explode();
			}
		}
		ObjectManager.instance.RecycleRocket (gameObject);
	}
	
	void RecycleExplosion(){
		myExplosion.SetActive(false);
	}
	void RecycleCircle(){
		myCircle.SetActive(false);
	}

	void OnTriggerExit2D(Collider2D col) {
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "Enemy") {
			col.gameObject.GetComponent<Health>().Hurt();
			OnExplode();
		} else if (col.tag == "Zombie" || col.tag == "ZombieHead" || col.tag == "Drum") {
			OnExplode();
		} else if(col.tag=="BombPickup") {
			col.gameObject.GetComponent<Drum>().Explode();
			Destroy(col.transform.root.gameObject);
			Destroy(gameObject);
		} else if(col.tag == "Bound") {
			OnExplode ();
		} else if(col.tag == "ground") {
			OnExplode();
		}
	}
}
