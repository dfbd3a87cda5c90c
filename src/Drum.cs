/*
 * A shootable drum. Each bullet trigger entry and each exit plays its sound and costs one health,
 * so a bullet passing right through costs two. At zero it places a pooled TNT from ObjectManager
 * here, sets it to blow after 0.1 s and destroys itself.
 */
using UnityEngine;

public class Drum : MonoBehaviour
{
    public GameObject tnt;
    public int health;
    public AudioSource audio;
    private bool exploded;
    
    void Start ()
    {
        audio = GetComponent<AudioSource>();
    }

    public  void Explode()
    {
        // exploded blocks a second TNT when Explode is reached again, for example from a grenade,
        // before Destroy takes effect.
        if (exploded) {
            return;
        }
        exploded = true;
        GameObject tnt = ObjectManager.instance.GetTnt ();
        tnt.transform.position = transform.position;
        tnt.GetComponent<Grenade> ().InvokeBlust (0.1f);
        
        Destroy (gameObject);
    }
	
    void OnTriggerEnter2D (Collider2D col)
    {
        Debug.Log ("col name "+col.tag +" "+col.name);

        if (col.tag == "Bullet") {
            audio.Play();
            // Health never goes below zero, and a drum set to 0 explodes on its first hit.
            if (health > 0) {
                health --;
            }
            if (health == 0) {
                Explode ();
            }
        }

    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Bullet") {
            audio.Play();
            if (health > 0) {
                health --;
            }
            if (health == 0) {
                Explode ();
            }
        }
    }
}
