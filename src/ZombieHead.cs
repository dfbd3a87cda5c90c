using UnityEngine;

/// <summary>
/// The head collider, a child of the zombie (tag ZombieHead, layer Enemy). Hits take from hp; at 0
/// or below the zombie is killed.
/// </summary>
public class ZombieHead : MonoBehaviour {

	public int hp = 3;

	public void Hurt(int n)
	{
		hp -= n;
		if (hp <= 0) {
			Health health = GetComponentInParent<Health>();
			// Killed the way LaserBeam kills a zombie: hp 0, then Hurt. A zombie already at 0 is
			// dying this frame and is not killed twice.
			if (health != null && health.hp > 0) {
				health.hp = 0;
				health.Hurt();
			}
		}
	}
}
