/*
 * Heals a touching player by healthValue, capped at maxHP, then removes the kit; a player already
 * at full health leaves it in place.
 */
using UnityEngine;

public class HealthKit : MonoBehaviour {

	public int healthValue;

	void Start () {
	
	}


	void OnTriggerStay2D( Collider2D col )
	{
		if( col.tag == "Player" )
		{
			Player p = col.gameObject.GetComponent <Player>();

			if( p.hp < p.maxHP )
			{
				GetComponent<PlayPickUpAnim>().PlayAnim();

				p.hp = col.gameObject.GetComponent<Player>().hp + healthValue;
				if( p.hp > p.maxHP )
				{
					p.hp = p.maxHP;
				}

				Destroy(gameObject);
			}

		}


	}
}
