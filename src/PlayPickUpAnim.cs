/*
 * Spawns a copy of pickupEffect at this object's position, unrotated.
 */
using UnityEngine;

internal class PlayPickUpAnim : MonoBehaviour
{
	public GameObject pickupEffect;
	
	public void PlayAnim()
	{
        GameObject.Instantiate(this.pickupEffect, this.transform.position, Quaternion.Euler(0, 0, 0));
	}
}
