/*
 * Tracks an enemy's hit points, resizes and recolours its health bar, and handles its death. Start
 * must run first: it caches the ZombieBehave or Boss component chosen by type and stores initHP,
 * which later bar updates divide by. Hurt subtracts damage, redraws the bar through
 * UpdateHealthBar, stops horizontal motion and spawns a blood sprite that lasts 0.3 seconds. At
 * zero hp it adds score, places pooled blood and explosion effects, shakes the camera and destroys
 * the object.
 */
using UnityEngine;

public class Health : MonoBehaviour {

	public float hp;
	public SpriteRenderer healthBar;
	public GameObject blood;
	public GameObject zombieScore;
	
	public enum BossOrZombie
	{
		Zombie,
		Boss
	};

	public BossOrZombie type;

	ZombieBehave zb;
	Boss bh;


	Vector3 healthScale;

	CameraShake mainCamera;
	

	public GameObject newBloodExplosion;

	float initHP;

	StateManager stateM;

	GameObject bExplo;

	// Set by the killing hit, so hits that land in the same frame do not kill again.
	bool dead;


	void Start () {

		if( type == BossOrZombie.Zombie )
		{
			zb = GetComponent <ZombieBehave>();
		}
		else
		{
			bh = GetComponent <Boss>();
		}

		mainCamera = GameObject.Find ("Main Camera").GetComponent <CameraShake>();

		// The bar starts at a width of hp/6, so 12 hp gives a width of 2; healthScale keeps that
		// full width for scaling by hp/initHP.
		healthBar.transform.localScale = new Vector3 (hp/6.0f,healthBar.transform.localScale.y , healthBar.transform.localScale.z );
		healthScale = healthBar.transform.localScale;

		initHP = hp;
		stateM = GameObject.Find ("StateManager").GetComponent <StateManager>();
	
	}

	public void UpdateHealthBar()
	{
		//health bar render 
		healthBar.material.color =  Color.Lerp( Color.green, Color.red, 1 - (hp/initHP) );
		healthBar.transform.localScale = new Vector3((healthScale.x * (hp/initHP)), healthScale.y, healthScale.z );
	}

	public void Hurt( int hitValue = 1, Vector3 pos = new Vector3() )
	{
		// A zero pos is treated as unset and replaced by the enemy's own position, including a hit
		// that really lands at the origin.
		if( pos == new Vector3() )
		{
			pos = transform.position;
		}

		hp -= hitValue;


		UpdateHealthBar ();

		

		if( type == BossOrZombie.Zombie )
		{
			zb.zombie.animation.Play("zombie_hit");

			zb.rigidbody2D.velocity = new Vector2 (0,zb.rigidbody2D.velocity.y);
		}
		else
		{
			// Bosses play the hit animation only for blows of 5 or more, but every hit still stops
			// their horizontal motion.
			if( hitValue >= 5 )
			{
			bh.boss.animation.Play ("zombie_hit");
			}
			bh.rigidbody2D.velocity = new Vector2 (0,bh.rigidbody2D.velocity.y);
		}


		GameObject b = (GameObject)Instantiate (blood, 
		             new Vector3 (pos.x, pos.y + Random.Range (1, 1.5f), transform.position.z),
		       Quaternion.Euler (0, 0, Random.Range (0.0f, 360.0f)));
		Destroy(b, 0.3f);

		if( hp <= 0 && !dead )
		{
			dead = true;
			StateManager.score += 100; 

			bExplo = ObjectManager.instance.GetBloodExplosion();
			bExplo.transform.position = new Vector3(transform.position.x , transform.position.y + 2.5f,transform.position.z);

			Invoke ("RecycleBlood",2);


			GameObject explode = ObjectManager.instance.GetExplode();
			explode.transform.position = transform.position;


			StateManager.currentDieEnemyPosition = transform.position;

			mainCamera.Shake(0.05f, 0.002f);

			stateM.zombieKilled++;

			Destroy(gameObject);

		}

	}

	void RecycleBlood()
	{
		ObjectManager.instance.RecycleBlood( bExplo );
	}


	void OnDestroy ()
	{
	}
}
