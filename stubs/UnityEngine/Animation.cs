// Stand-in for UnityEngine's Animation (a plain engine, no renderer): every clip asked for exists; one plays for clip.length / speed of scaled time, then stops.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        [System.NonSerialized] Dictionary<string, AnimationState> states;
        [System.NonSerialized] string current;
        [System.NonSerialized] float endTime;

        public AnimationState this[string name]
        {
            get
            {
                if (states == null) states = new Dictionary<string, AnimationState>();
                AnimationState s;
                if (!states.TryGetValue(name, out s))
                {
                    s = new AnimationState(name);
                    states[name] = s;
                }
                return s;
            }
        }

        // The clip now playing, or null when nothing plays.
        public string playingClip { get { return current != null && Time.time < endTime ? current : null; } }

        public bool isPlaying { get { return playingClip != null; } }

        public bool IsPlaying(string name) { return name != null && playingClip == name; }

        // Stops any other clip; a clip already playing goes on without starting over.
        public bool Play(string name)
        {
            if (IsPlaying(name)) return true;
            AnimationState s = this[name];
            float speed = System.Math.Abs(s.speed);
            current = name;
            endTime = speed > 0f ? Time.time + s.clip.length / speed : float.PositiveInfinity;
            return true;
        }

        // No blending here: the same as Play.
        public void CrossFade(string name, float fadeLength) { Play(name); }
    }
}
