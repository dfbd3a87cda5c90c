using UnityEngine;

/// <summary>
/// A fired bullet. It hurts a zombie or a zombie's head, leaves its hit prefab on ground and bounds,
/// passes through drums, and is gone 3 seconds after it is fired.
/// </summary>
public class Bullet : MonoBehaviour {

	public int hitPower = 1;
	// The prefab carrying BulletHit.
	public GameObject hit;

	// Destroy waits for the end of the frame, so this keeps one bullet to one hit.
	bool spent;

	void Start () {
		Destroy(gameObject, 3);
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (spent)
			return;
		if (col.tag == "Zombie") {
			col.GetComponent<Health>().Hurt(hitPower, transform.position);
			spent = true;
			Destroy(gameObject);
		} else if (col.tag == "ZombieHead") {
			col.GetComponent<ZombieHead>().Hurt(hitPower);
			spent = true;
			Destroy(gameObject);
		} else if (col.tag == "ground" || col.tag == "Bound") {
			if (hit != null)
				Instantiate(hit, transform.position, Quaternion.Euler(0, 0, 0));
			spent = true;
			Destroy(gameObject);
		}
	}
}
