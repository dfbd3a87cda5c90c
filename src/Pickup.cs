/*
 * Holds the weapon type and texture that Player reads when it touches a pickup.
 */
using UnityEngine;

public class Pickup : MonoBehaviour 
{
    public Texture2D tex;

	public Player.WeaponType pickupType = Player.WeaponType.machine;
    

}
