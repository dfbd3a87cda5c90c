/*
 * Runs a thunder cycle. Start schedules Enable 8 to 10 s plus delay ahead and hides the object.
 * Enable shows it, plays the sound 1.8 s later and schedules the next Enable. Playing the sound
 * schedules a hide 6 s plus delay afterwards.
 */
using UnityEngine;

public class FrontThunder : MonoBehaviour
{
    public float delay;
    void Start ()
    {
        Invoke ("Enable", Random.Range (8f + delay, 10f + delay));
        gameObject.SetActive (false);

    }

    void Enable ()
    {
        gameObject.SetActive (true);
        Invoke ("PlaySound", 1.8f);
        Invoke ("Enable", Random.Range (8f + delay, 10f + delay));
    }

    void SetFalse ()
    {
        gameObject.SetActive (false);
    }
    void PlaySound ()
    {
        GetComponent<AudioSource>().Play();
        Invoke ("SetFalse", 6f + delay);
    }
}
