/*
 * Keeps pools of pre-made, inactive objects: tnt, grenades, rockets, explosions and blood
 * explosions. The first ObjectManager to wake becomes the static instance and fills every pool,
 * and any later copy destroys its own game object. A Get method dequeues an object and activates
 * it. A Recycle method deactivates it and queues it again, so objects are reused only if callers
 * hand them back. When a pool runs dry it grows instead of failing: tnt gets a whole new batch,
 * and the other pools get one new object per call.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectManager : MonoBehaviour {
	
	/// <summary>
	/// Static flag shared by every copy of this component; it decides which copy may set up the
	/// pools.
	/// </summary>
	private static bool created = false;

    /// <summary>
    /// Size of each tnt batch and the starting capacity of its queue.
    /// </summary>
    public int tntCount = 6;

    public static ObjectManager instance = null;

    public GameObject tnt;

    public GameObject explosionCircle;

    public GameObject groundExplosion;

    public GameObject explosion;

    public GameObject grenadePref;

    public GameObject rocketPref;

    public GameObject explodePref;

    public GameObject bloodExplosion;

    private Queue<GameObject> tntQueue;

    private Queue<GameObject> grenadeQueue;

    private Queue<GameObject> rocketQueue;

    private Queue<GameObject> explodeQueue;

    private Queue<GameObject> bloodExplosionQueue;


    // Use this for initialization
    void Start() {
    }

    void Awake()
    {

        // Only the first copy to wake sets up the pools; while the flag is set, a new copy removes
        // itself.
        if (!created)
        {
            instance = this.gameObject.GetComponent<ObjectManager>();
        
            created = true;

            LoadTnt();

            LoadGrenade();

            LoadRocket();

            LoadExplode();

            LoadBlood();
        }
        else
        {
            Destroy(this.gameObject);
        }

    }

    /// <summary>
    /// Replaces the tnt queue with a fresh one holding tntCount new inactive copies, so any objects
    /// still in the old queue drop out of the pool.
    /// </summary>
    private void LoadTnt()
    {
        // Then I set the buffer with the numbers of bullets I want to save
        tntQueue = new Queue<GameObject>(tntCount);

        for(int i = 0; i < tntCount; i++)
        {
            GameObject newObject = Instantiate(tnt) as GameObject;
            // Numbering restarts with each batch, so a refill with the default count of 6 makes
            // tnt0 to tnt5 again.
            newObject.name = "tnt" + i;
            newObject.SetActive(false);
            tntQueue.Enqueue(newObject);
        }
    }

    private void LoadGrenade()
    {
        // Grenade and rocket pools start with 6 objects, and the explosion and blood pools below
        // start with 15.
        grenadeQueue = new Queue<GameObject>(6);

        for(int i = 0; i < 6; i++)
        {
            GameObject newObject = Instantiate(grenadePref) as GameObject;
            newObject.name = "grenade" + i;
            newObject.SetActive(false);
            grenadeQueue.Enqueue(newObject);
        }
    }

    public void LoadRocket()
    {
        rocketQueue = new Queue<GameObject>(6);

        for (int i = 0; i < 6; i++)
        {
            GameObject newObject = Instantiate(rocketPref) as GameObject;
            newObject.name = "rocket" + i;
            newObject.SetActive(false);
            rocketQueue.Enqueue(newObject);
        }
    }

    /// <summary>
    /// Each object should come back once for each Get; an object queued twice would be handed out
    /// by two later Get calls.
    /// </summary>
    public void RecycleRocket(GameObject rocket)
    {
        rocket.SetActive(false);
        rocketQueue.Enqueue(rocket);
    }

    public void LoadExplode()
    {
        explodeQueue = new Queue<GameObject>(15);

        for (int i = 0; i < 15; i++)
        {
            GameObject newObject = Instantiate(explodePref) as GameObject;
            newObject.name = "explode" + i;
            newObject.SetActive(false);
            explodeQueue.Enqueue(newObject);
        }
    }

    public void RecycleExplode(GameObject explode)
    {
        explode.SetActive(false);
        explodeQueue.Enqueue(explode);
    }

    public void LoadBlood()
    {
        bloodExplosionQueue = new Queue<GameObject>(15);

        for (int i = 0; i < 15; i++)
        {
            GameObject newObject = Instantiate(bloodExplosion) as GameObject;
            newObject.name = "blood explode" + i;
            newObject.SetActive(false);
            bloodExplosionQueue.Enqueue(newObject);
        }
    }

    public void RecycleBlood(GameObject blood)
    {
        blood.SetActive(false);
        bloodExplosionQueue.Enqueue(blood);
    }

    public void RecycleTnt(GameObject tnt)
    {
        tnt.SetActive(false);
        tntQueue.Enqueue(tnt);
    }

    public void RecycleGrenade(GameObject grenade)
    {
        grenade.SetActive(false);
        grenadeQueue.Enqueue(grenade);
    }

    /// <summary>
    /// If the queue is empty it first loads a full new batch, then takes one out. With tntCount 6
    /// and nothing recycled, the 7th call makes six new objects and leaves five queued.
    /// </summary>
    public GameObject GetTnt()
    {
        print("get tnt called");
    	// If the buffer is empty ...
        if (tntQueue.Count == 0)
        {
            // I refill the buffer
            LoadTnt();
        }

        // Finally dequeue the bullet you just got
        GameObject temp = tntQueue.Dequeue();
        // Enable it, so then I can show it
        temp.SetActive(true);

        return temp;

    }

    public GameObject GetGrenade()
    {
        // Unlike tnt, an empty pool here grows by a single object, which is handed out at once.
        if (grenadeQueue.Count == 0)
        {
            GameObject newObject = Instantiate(grenadePref) as GameObject;
            newObject.SetActive(false);
            grenadeQueue.Enqueue(newObject);
        }

        GameObject temp = grenadeQueue.Dequeue();

        temp.SetActive(true);

        return temp;

    }

    public GameObject GetRocket()
    {
        if (rocketQueue.Count == 0)
        {
            GameObject newObject = Instantiate(rocketPref) as GameObject;
            newObject.SetActive(false);
            rocketQueue.Enqueue(newObject);
        }

        GameObject temp = rocketQueue.Dequeue();

        temp.SetActive(true);

        return temp;

    }

    public GameObject GetExplode()
    {
        if (explodeQueue.Count == 0)
        {
            GameObject newObject = Instantiate(explodePref) as GameObject;
            newObject.SetActive(false);
            explodeQueue.Enqueue(newObject);
        }

        GameObject temp = explodeQueue.Dequeue();

        temp.SetActive(true);

        return temp;

    }

    public GameObject GetBloodExplosion()
    {
        if (bloodExplosionQueue.Count == 0)
        {
            GameObject newObject = Instantiate(bloodExplosion) as GameObject;
            newObject.SetActive(false);
            bloodExplosionQueue.Enqueue(newObject);
        }

        GameObject temp = bloodExplosionQueue.Dequeue();

        temp.SetActive(true);

        return temp;

    }

    /// <summary>
    /// Clears the shared flag whenever any ObjectManager is destroyed; the next one to wake then
    /// sets up pools and becomes the instance.
    /// </summary>
    void OnDestroy()
    {
        created = false;
    }

	

	
}
