// Stand-in for the Unity engine (not Unity's code): clips that play, queue and end, with no art.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
    }

    public class AnimationState
    {
        public WrapMode wrapMode = WrapMode.Once;
    }

    public class Animation : Component
    {
        /// <summary>Every clip is one second long.</summary>
        const float clipLength = 1;

        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        List<string> queue = new List<string>();
        string playing;
        float playedFor;

        public AnimationState this[string clip] => states.TryGetValue(clip, out var state) ? state : states[clip] = new AnimationState();

        /// <summary>Starts the clip now and drops the queue.</summary>
        public void Play(string clip)
        {
            playing = clip;
            playedFor = 0;
            queue.Clear();
        }

        public void CrossFade(string clip, float fadeLength) => Play(clip);

        /// <summary>Plays the clip once the current one ends, or now if none plays.</summary>
        public void PlayQueued(string clip)
        {
            if (playing == null) playing = clip;
            else queue.Add(clip);
        }

        public bool IsPlaying(string clip) => playing == clip;

        internal void Advance(float seconds)
        {
            playedFor += seconds;
            if (playing == null || this[playing].wrapMode != WrapMode.Once || playedFor < clipLength) return;
            playing = queue.FirstOrDefault();
            playedFor = 0;
            if (playing != null) queue.RemoveAt(0);
        }

        internal override Component Copy()
        {
            var copy = (Animation)base.Copy();
            copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { wrapMode = s.Value.wrapMode });
            copy.queue = new List<string>(queue);
            return copy;
        }
    }
}
