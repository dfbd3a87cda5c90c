// Stand-in for UnityEngine's AudioSource (a plain engine, no sound): Play marks it playing for one second of scaled time.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [System.NonSerialized] float endTime = -1f;

        public bool isPlaying { get { return Time.time < endTime; } }

        public void Play() { endTime = Time.time + 1f; }

        // There is no sound: nothing happens.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }
}
