// Stand-in for Spine.Unity (renderer: plain stand-in): SkeletonAnimation and its AnimationState hold animation names; a non-looping animation completes on the next frame.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Spine
{
    public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

    public class TrackEntry
    {
        internal string name;
        internal bool loop, done;
        internal int frame;
    }

    public class AnimationState
    {
        readonly SortedDictionary<int, TrackEntry> tracks = new SortedDictionary<int, TrackEntry>();

        public event CompleteDelegate Complete;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return tracks[trackIndex] = new TrackEntry { name = animationName, loop = loop, frame = Time.frameCount };
        }

        internal string Current(int trackIndex)
        {
            TrackEntry e;
            return tracks.TryGetValue(trackIndex, out e) ? e.name : null;
        }

        // A non-looping animation set in an earlier frame completes now (once); a looping one runs on.
        internal void Update()
        {
            foreach (var pair in tracks.ToArray())
            {
                var e = pair.Value;
                if (e.loop || e.done || e.frame >= Time.frameCount) continue;
                e.done = true;
                if (Complete != null) Complete(this, pair.Key, 1);
            }
        }

        // The names of the tracks' current animations (the finished one stays current).
        public override string ToString() { return string.Join(", ", tracks.Values.Select(e => e.name).ToArray()); }
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : UnityEngine.Object { }
}

// Updates its state while active and enabled, as the renderer's Update does.
public class SkeletonAnimation : MonoBehaviour
{
    public Spine.Unity.SkeletonDataAsset skeletonDataAsset = new Spine.Unity.SkeletonDataAsset();
    public Spine.AnimationState state = new Spine.AnimationState();
    public Spine.Skeleton skeleton = new Spine.Skeleton();
    public string initialSkinName = "default";

    public string AnimationName { get { return state.Current(0); } }

    void Update() { state.Update(); }
}
