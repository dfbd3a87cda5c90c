// Stand-in for UnityEngine's AudioClip (a plain engine, no sound): a named sound placeholder.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }
}
