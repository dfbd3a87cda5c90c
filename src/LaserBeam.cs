/*
 * A beam destroyed 0.05 seconds after it starts, which kills any Zombie it touches and stops on a
 * Drum or ZombieHead.
 */
using UnityEngine;

public class LaserBeam : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Destroy (gameObject,0.05f);
	}

	void OnTriggerEnter2D( Collider2D collider)
	{
		if( collider.CompareTag("Zombie"))
		{
			// Zeroing hp first makes the default one-point Hurt a killing hit, whatever health
			// remained.
			collider.gameObject.GetComponent <Health>().hp = 0;
			collider.gameObject.GetComponent <Health>().Hurt();
		}
		else if( collider.tag == "Drum" )
		{
			transform.position = new Vector3( collider .transform.position.x, transform.position.y , transform.position.z );
			rigidbody2D.velocity = new Vector2(0,0);
			Destroy( gameObject );
		}
		else if( collider.tag == "ZombieHead" )
		{
			collider.gameObject.GetComponent <ZombieHead>().Hurt( 1 );
			rigidbody2D.velocity = new Vector2(0,0);
			Destroy( gameObject);
		}

	}
}
