/*
 * While the collider named Player stays inside and holds fewer than five grenades, adds one
 * grenade, plays the pickup animation and destroys this pickup.
 */
using UnityEngine;

public class GrenadePickup : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	void OnTriggerStay2D (Collider2D col)
	{
		if ((col.name == "Player") && (col.GetComponent<Player> ().grenadeCount < 5)) {
			col.GetComponent<Player> ().grenadeCount++;
            GetComponent<PlayPickUpAnim>().PlayAnim();
			Destroy (gameObject);
		}
	}


}
