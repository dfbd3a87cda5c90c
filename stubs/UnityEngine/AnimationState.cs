// Stand-in for UnityEngine's AnimationState (a plain engine, no renderer): one clip of an Animation and its playing speed.
namespace UnityEngine
{
    public class AnimationState
    {
        public float speed = 1f;
        public AnimationClip clip;

        internal AnimationState(string name) { clip = new AnimationClip(name); }
    }
}
