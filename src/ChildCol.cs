using UnityEngine;

public class ChildCol : MonoBehaviour
{

	ZombieBehave zombieB;

	// Use this for initialization
	void Start ()
	{
		// Requires a ZombieBehave on the direct parent. Ground contact on this child collider is
		// forwarded to it.
		zombieB = transform.parent.GetComponent<ZombieBehave>();
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.tag.Equals ("ground")) {
			zombieB.onGround = true;
			zombieB.onJump = false;
			if(zombieB.type == ZombieBehave.ZombieType.ZombieJump){
				
			}
		}
	}
	
	void OnTriggerExit2D (Collider2D col)
	{
		if (col.tag.Equals ("ground")) {
			if (zombieB.type == ZombieBehave.ZombieType.ZombieJump) {
				// This also blocks the exit caused by the jump itself from starting another jump.
				if (zombieB.onJump)
					return;
				zombieB.onGround = false;

                zombieB.rigidbody2D.gravityScale = 1;
				// Sign(vx) is the sign of the horizontal speed (+1 when standing). This gives a small
				// push of 2 per unit of mass that way, and a lift of 600 per unit of mass.
				zombieB.rigidbody2D.AddForce (new Vector2 (2 * Mathf.Sign(zombieB.rigidbody2D.velocity.x)* zombieB.rigidbody2D.mass, 600 * zombieB.rigidbody2D.mass));
				zombieB.onJump = true;
				
			} else {
				zombieB.onGround = false;
				zombieB.rigidbody2D.gravityScale = 1;
				// Walking off an edge turns gravity on and cuts horizontal speed to a third.
				zombieB.rigidbody2D.velocity = new Vector2 (zombieB.rigidbody2D.velocity.x / 3, zombieB.rigidbody2D.velocity.y);
			}
		}
	}


	
	void OnCollisionEnter2D (Collision2D collision)
	{
		if (collision.collider.tag.Equals ("ground")) {

			zombieB.gameObject.rigidbody2D.gravityScale = 1;

		}
	}
}
