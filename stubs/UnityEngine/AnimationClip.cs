// Stand-in for UnityEngine's AnimationClip (a plain engine, no renderer): every clip is one second long.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length = 1f;

        internal AnimationClip(string name) { this.name = name; }
    }
}
