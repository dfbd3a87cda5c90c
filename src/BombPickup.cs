/*
 * A bomb pickup that detaches from its parent and gets its own Rigidbody2D on first touching
 * ground; the player touching it gains one grenade and the whole hierarchy is destroyed.
 */
using UnityEngine;

public class BombPickup : MonoBehaviour {
	public AudioClip pickupClip;
	private Animator anim;
	private bool landed;
	
	
	void Awake(){
		anim = transform.root.GetComponent<Animator>();
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag.Equals("Player")){
			AudioSource.PlayClipAtPoint(pickupClip, transform.position);
			other.GetComponent<Player>().grenadeCount++;
			Destroy(transform.root.gameObject);
		}else if(other.tag.Equals("ground") && !landed){
			anim.SetTrigger("Land");
			transform.parent = null;
			gameObject.AddComponent<Rigidbody2D>();
			landed = true;
		}
	}
}
