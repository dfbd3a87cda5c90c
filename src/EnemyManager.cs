/*
 * Spawns zombies beside this object on a self-rescheduling timer: first 2 s after Start, then
 * every 5, 6 or 7 s, since integer Random.Range excludes its upper bound.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public GameObject[] zombieList;
    public StateManager stateM;
    public float endPos;
    private int enemySpawned;
    private GameObject player;
    void Start ()
    {
        player = GameObject.Find ("Player");
        Invoke ("SpawnEnemy", 2f);
    
    }

    void SpawnEnemy ()
    {
        // Rescheduling comes before the distance check, so the loop keeps running while the player
        // is more than 20 units away on x.
        Invoke ("SpawnEnemy", Random.Range (5, 8));
        if (Mathf.Abs (player.transform.position.x - transform.position.x) > 20f) {
            return;
        }
        // Random.Range(1, 2) on ints returns 1, so each wave is one zombieList[0] followed by one
        // zombieList[1].
        int zNo = Random.Range (1, 2);
        enemySpawned = zNo;
        GameObject zombie;
        // The x offset is 0.1 to 0.9 in steps of 0.1; z is a whole number from 0 to 4.
        zombie = Instantiate (zombieList [0], new Vector3 (transform.position.x + Random.Range (1, 10) / 10f, transform.position.y, Random.Range (0, 5)), Quaternion.Euler (0, 0, 0)) as GameObject;
            for (int i = 0; i < zNo; i++) {
                zombie = Instantiate (zombieList [1], new Vector3 (transform.position.x + Random.Range (1, 10) / 10f, transform.position.y, Random.Range (0, 5)), Quaternion.Euler (0, 0, 0)) as GameObject;
            }
    }



}
