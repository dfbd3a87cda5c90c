/*
 * Drives a zombie enemy through a Rigidbody2D and the legacy Animation on the boss child object.
 * Ground trigger enter and exit set onGround and, for the default and stroll types, record patrol
 * bounds in endPos and initPos. FixedUpdate does nothing until onGround is set. It keeps patrol
 * types inside those bounds, then picks a behaviour from the player distance: chase from 4 to 30
 * units away horizontally, attack within 4 horizontally and 13 vertically, idle or stroll beyond
 * 30. An attack is an Invoke loop in which Attack plays the clip, schedules TakeLife 0.3 s later
 * and reschedules itself every 1.8 s while isAttacking stays true.
 */
using UnityEngine;


public class Boss : MonoBehaviour
{

	Rigidbody2D body;
	public BoxCollider2D hitbox;
	public Player player;
	public GameObject boss;

	Animation anim;


	float endPos;
	float startPos;
	public ZombieType type;
	bool isAttacking;
	public bool onGround;
	float zombiePos;
	float initScale;
	public bool onJump;

	/// <summary>
	/// Because initPos starts at 10000, the right-hand bound check x &gt; initPos cannot fire until
	/// a ground exit on the right sets it.
	/// </summary>
	float initPos = 10000;
	public Material mat;
	public Texture2D tex;

	public int hitValue = 3;
	public enum ZombieType
	{
		ZombieDefault,
		ZombieStroll,
		ZombieJump,
		ZombieDumb
	}

	enum BossState
	{
		zombie_walk,
		zombie_hit,
		zombie_attack,
		zombie_idle
	}

	int groundCount;


	// Use this for initialization
	void Start ()
	{
		// Spreads zombies across depths from 1 to 5.
		transform.position = new Vector3 (transform.position.x, transform.position.y, Random.Range (1f, 5f));
		anim = boss.GetComponent<Animation>();
		player = GameObject.Find ("Player").GetComponent<Player> ();

		startPos = transform.position.x;

		// This downward push of 750 per unit of mass sends the body to the ground; FixedUpdate
		// stays idle until the ground trigger sets onGround.
		rigidbody2D.AddForce (new Vector2 (0, -750 * rigidbody2D.mass));

		initScale = transform.localScale.x;
		// A negative x scale faces the zombie left, toward a player on that side.
		if (player.transform.position.x < transform.position.x) {
			transform.localScale = new Vector3 (-initScale, initScale, 1);
		}

		if (type == ZombieType.ZombieStroll) {
			rigidbody2D.velocity = new Vector2 (-2, rigidbody2D.velocity.y);
			onGround = true;
		}
		onGround = false;
	
		if (type == ZombieType.ZombieJump) {
			rigidbody2D.gravityScale = 1;
		}
		gameObject.AddComponent<DIsableFarObjects> ().distance = 60;

		// The attack clip plays at 1.5 times normal speed.
		boss.animation["zombie_attack"].speed = 1.5f;
		mat.mainTexture = tex;
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.tag.Equals ("ground")) {
			onGround = true;
			// Only the walking types have their vertical speed zeroed on landing; groundCount
			// counts every ground entry.
			if (type == ZombieType.ZombieDefault || type == ZombieType.ZombieStroll) {
				rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, 0);
			}
			groundCount++;
		}
	}

	void OnCollisionExit2D (Collision2D collision)
	{
	}

	void OnTriggerExit2D (Collider2D col)
	{
		if (col.tag.Equals ("ground")) {
			// Leaving the ground mid-jump leaves the patrol bounds unchanged.
			if (onJump)
				return;
			if (type == ZombieType.ZombieDefault || type == ZombieType.ZombieStroll) {
				// Walking off an edge sets a bound: off the left (x below the spawn x) sets
				// endPos, and off the right sets initPos. For example, a spawn at 10 that leaves
				// ground at 3 gets endPos 3.
				if (transform.position.x < startPos) {
					endPos = transform.position.x;
				}else{
					initPos = transform.position.x;
				}
			}
		}
	}
	
	void Update ()
	{

	}

	void FixedUpdate ()
	{

		if (!onGround) {
			return;
		}

		if (type == ZombieType.ZombieDefault || type == ZombieType.ZombieStroll ) {
			// At a bound, both types are put back 0.02 inside it, and the stroll type also
			// reverses its velocity and turns around.
			if (transform.position.x > initPos) {
				if (type == ZombieType.ZombieStroll) {
					rigidbody2D.velocity = new Vector2 (-rigidbody2D.velocity.x, rigidbody2D.velocity.y);
					transform.localScale = new Vector3 (-initScale, initScale, 1);
					transform.position = new Vector3 (initPos - 0.02f, transform.position.y, transform.position.z);
				}else if(type == ZombieType.ZombieDefault){
					transform.position = new Vector3 (initPos - 0.02f, transform.position.y, transform.position.z);
				}
			} else if (transform.position.x < endPos) {
				if (type == ZombieType.ZombieStroll) {
					rigidbody2D.velocity = new Vector2 (-rigidbody2D.velocity.x, rigidbody2D.velocity.y);
					transform.localScale = new Vector3 (initScale, initScale, 1);
					transform.position = new Vector3 (endPos + 0.02f, transform.position.y, transform.position.z);
				}else if(type == ZombieType.ZombieDefault){
					transform.position = new Vector3 (endPos + 0.02f, transform.position.y, transform.position.z);
				}
			}

		}


		// Worked bands: a player 15 units away gives a chase at speed 6, 25 units gives speed 2,
		// and 3 units starts an attack if the player is also within 13 units vertically.
		if (Mathf.Abs (player.transform.position.x - transform.position.x) < 30) {
			if (Mathf.Abs (player.transform.position.x - transform.position.x) > 4) {
				if (player.transform.position.x < transform.position.x) {
				
					// When not attacking, CancelInvoke drops any pending Attack or TakeLife calls.
					if (!isAttacking)
						CancelInvoke();

					if (!anim.IsPlaying ("zombie_hit") && onGround) {
						// Clearing isAttacking once the attack clip ends lets a later close
						// approach start a new attack.
						if(!anim.IsPlaying("zombie_attack"))
							isAttacking = false;
						if (Mathf.Abs (player.transform.position.x - transform.position.x) <= 20) {
							rigidbody2D.velocity = new Vector2 (-6, rigidbody2D.velocity.y);
						} else {
							rigidbody2D.velocity = new Vector2 (-2, rigidbody2D.velocity.y);
						}
						
					}
					transform.localScale = new Vector3 (-initScale, initScale, 1);
				} else {
					if (!isAttacking)
						CancelInvoke();
					if (!anim.IsPlaying ("zombie_hit") && onGround) {
						if(!anim.IsPlaying("zombie_attack"))
							isAttacking = false;
						if (Mathf.Abs (player.transform.position.x - transform.position.x) <= 20) {
							rigidbody2D.velocity = new Vector2 (6, rigidbody2D.velocity.y);
						} else {
							rigidbody2D.velocity = new Vector2 (2, rigidbody2D.velocity.y);
						}
						
					}
					transform.localScale = new Vector3 (initScale, initScale, 1);
				}
				
			} else if (Mathf.Abs (player.transform.position.x - transform.position.x) < 13) {
				if (Mathf.Abs (player.transform.position.y - transform.position.y) < 13) {
					if (!isAttacking) {
						// The zombie stops horizontally and Attack fires after 0.3 s; isAttacking
						// keeps this from being rescheduled every physics step.
						rigidbody2D.velocity = new Vector2 (0, rigidbody2D.velocity.y);
						isAttacking = true;
						Invoke ("Attack", 0.3f);

					}
				}
			}
			
			if (!isAttacking && !anim.IsPlaying ("zombie_hit")) {
				// zombiePos holds the previous step's x, so moving no more than 0.03 units counts
				// as standing still.
				if (Mathf.Abs (zombiePos - transform.position.x) <= 0.03f) {
					if (type != ZombieType.ZombieStroll)
						anim.Play ("zombie_idle");
					else
						anim.Play ("zombie_attack");
				} else {
					boss.GetComponent<Animation>().Play ("zombie_walk");
				}
			}
			zombiePos = transform.position.x;
		} else {
			if (type == ZombieType.ZombieStroll) {
				if (!isAttacking && !anim.IsPlaying ("zombie_hit")) {
					if (Mathf.Abs (transform.position.x - zombiePos) <= 0.03f) {
						anim.Play ("zombie_attack");
					} else if (!isAttacking) {
						anim.Play ("zombie_walk");
					}
				}
				zombiePos = transform.position.x;
				// Out of the player's range, the stroll type still reverses when it crosses a
				// patrol bound.
				if (transform.position.x < endPos || transform.position.x > initPos) {
					rigidbody2D.velocity = new Vector2 (-rigidbody2D.velocity.x, rigidbody2D.velocity.y);
				}
			} else {
				if(!isAttacking)
					anim.Play ("zombie_idle");
				rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, rigidbody2D.velocity.y);
			}
		}
		

	}

	void TakeLife ()
	{
		// Passes hitValue (3 by default) to the player.
		player.GetHit (hitValue);
	}

	/// <summary>
	/// While isAttacking holds, damage lands 0.3 s after each clip starts and the next swing comes
	/// 1.8 s later, so hits repeat every 1.8 s.
	/// </summary>
	void Attack ()
	{
		if (isAttacking) {
			anim.Play ("zombie_attack");
			Invoke ("TakeLife", 0.3f);
			Invoke ("Attack", 1.8f);
			
		}
	}

}
