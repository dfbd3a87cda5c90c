using UnityEngine;

public class TestSpawner : MonoBehaviour
{
	public GameObject[] enemies;
	
	
	public float spawnTime = 5.0f;		// The time between spaws of each enemy.
	public float spawnDelay = 3.0f;		// How long before the enemies start spawning.
	
	
	void Start () {
		
		InvokeRepeating("Spawn", spawnDelay, spawnTime);
	}
	
	
	void Spawn()
	{
		// Int Random.Range excludes the top value, so every index from 0 to Length-1 can be
		// picked.
		int enemyIndex = Random.Range(0, enemies.Length);

		Instantiate(enemies[enemyIndex], transform.position, transform.rotation);
		
		// Every child particle system replays on each spawn.
		foreach(ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
		{
			ps.Play();	
		}
	}
}
