// Stand-in for the Spine runtime (not served as a package): a SkeletonGraphic with an animation
// state whose tracks advance with the frames while the graphic is active; every animation lasts
// one second, and Complete fires at each end (each loop for looping ones). No skeleton is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    /// <summary>
    /// One animation playing on a track.
    /// </summary>
    public class TrackEntry
    {
        public const float Duration = 1f;

        internal float time;

        public int TrackIndex { get; internal set; }

        public string Animation { get; internal set; }

        public bool Loop { get; internal set; }

        public event TrackEntryDelegate Complete;

        internal void Advance(float dt, AnimationState state)
        {
            time += dt;
            if (time >= Duration)
            {
                time = Loop ? time - Duration : Duration;
                if (!Loop)
                {
                    state.tracks.Remove(TrackIndex);
                }
                Complete?.Invoke(this);
            }
        }

        public override string ToString() => Animation;
    }

    public class AnimationState
    {
        internal readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        /// <summary>
        /// Replaces what plays on the track.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry { TrackIndex = trackIndex, Animation = animationName, Loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        internal void Update(float dt)
        {
            foreach (TrackEntry entry in new List<TrackEntry>(tracks.Values))
            {
                entry.Advance(dt, this);
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
        public Spine.AnimationState AnimationState { get; private set; } = new Spine.AnimationState();

        public string initialSkinName { get; set; }

        /// <summary>
        /// Starts over with an empty animation state.
        /// </summary>
        public void Initialize(bool overwrite)
        {
            if (overwrite)
            {
                AnimationState = new Spine.AnimationState();
            }
        }

        private void Update()
        {
            AnimationState.Update(Time.deltaTime);
        }
    }
}
