// Stand-in for the DragonBones runtime for Unity: an armature, its slots and its animation player.
// Nothing is drawn. An animation lasts the duration its registered data gives (frames over frame
// rate), or a fixed simulated second when there is no data for it; playing raises START at once, then
// LOOP_COMPLETE at the end of each loop but the last and COMPLETE at the end of the last. Compiled
// twice: as DragonBones and, with the DORSAVIK symbol, as the maker's renamed copy DragonBonesDORSAVIK.
using System.Collections.Generic;
using UnityEngine;

#if DORSAVIK
namespace DragonBonesDORSAVIK
#else
namespace DragonBones
#endif
{
    public class Armature
    {
        readonly List<Slot> slots = new List<Slot>();
        internal readonly UnityArmatureComponent proxy;
        internal ArmatureData data;

        internal Armature(string name, ArmatureData data, UnityArmatureComponent proxy)
        {
            this.name = name ?? "";
            this.data = data;
            this.proxy = proxy;
            animation = new Animation(this);
            if (data != null)
            {
                foreach (SlotData slot in data.slots)
                    slots.Add(new Slot(slot.name, slot.displayIndex));
            }
        }

        public string name { get; private set; }

        public Animation animation { get; private set; }

        /// <summary>
        /// The slot of that name; null when the armature's data has no such slot. An armature without
        /// data knows no structure, so it makes the slot when first asked.
        /// </summary>
        public Slot GetSlot(string name)
        {
            Slot slot = slots.Find(s => s.name == name);
            if (slot == null && data == null)
            {
                slot = new Slot(name, 0);
                slots.Add(slot);
            }
            return slot;
        }

        /// <summary>An armature set up without data looks for it again, in case it was loaded since.</summary>
        internal void ResolveData()
        {
            if (data != null)
                return;
            data = proxy.FindData();
            if (data == null)
                return;
            foreach (SlotData slotData in data.slots)
            {
                if (slots.Find(s => s.name == slotData.name) == null)
                    slots.Add(new Slot(slotData.name, slotData.displayIndex));
            }
        }
    }

    public class Slot
    {
        readonly List<object> displays = new List<object>();

        internal Slot(string name, int displayIndex)
        {
            this.name = name;
            this.displayIndex = displayIndex;
        }

        public string name { get; private set; }

        public int displayIndex { get; set; }

        /// <summary>What the slot shows at its display index: here, the texture put there by ReplaceSlotDisplay.</summary>
        public object display
        {
            get { return displayIndex >= 0 && displayIndex < displays.Count ? displays[displayIndex] : null; }
        }

        internal void ReplaceDisplay(int index, object display)
        {
            while (displays.Count <= index)
                displays.Add(null);
            displays[index] = display;
        }
    }

    /// <summary>One play of an animation: its name, its length in seconds and how far it has got.</summary>
    public class AnimationState
    {
        public float _duration;

        internal int playTimes;
        internal int currentPlayTimes;
        internal float currentTime;
        internal bool isPlaying;
        internal bool isCompleted;
        internal int startFrame;

        internal AnimationState(string name, float duration, int playTimes)
        {
            this.name = name;
            _duration = duration;
            this.playTimes = playTimes;
            isPlaying = true;
            startFrame = Time.frameCount;
        }

        public string name { get; private set; }
    }

    public class Animation
    {
        /// <summary>Leeway for the sum of many frame times falling just short of a duration.</summary>
        const float Epsilon = 1e-4f;

        readonly Armature armature;
        AnimationState lastState;

        public float timeScale = 1f;

        internal Animation(Armature armature)
        {
            this.armature = armature;
        }

        /// <summary>The name of the animation played last, or "" when none has been.</summary>
        public string lastAnimationName
        {
            get { return lastState == null ? "" : lastState.name; }
        }

        /// <summary>
        /// Plays the animation in place of the current one: playTimes -1 takes the count from the data
        /// (once when there is none), 0 loops without end, n plays n loops. An animation the armature's
        /// data lacks is not played (null). With no name, resumes the stopped animation or plays the
        /// last one (or the data's first) again.
        /// </summary>
        public AnimationState Play(string animationName = null, int playTimes = -1)
        {
            armature.ResolveData();
            if (string.IsNullOrEmpty(animationName))
            {
                if (lastState != null && !lastState.isPlaying && !lastState.isCompleted)
                {
                    lastState.isPlaying = true;
                    lastState.startFrame = Time.frameCount;
                    return lastState;
                }
                if (lastState != null)
                    animationName = lastState.name;
                else if (armature.data != null && armature.data.animations.Count > 0)
                    animationName = armature.data.animations[0].name;
                else
                    return null;
            }
            float duration = UnityFactory.DefaultDuration;
            int dataPlayTimes = 1;
            if (armature.data != null)
            {
                AnimationData animationData = armature.data.GetAnimation(animationName);
                if (animationData == null)
                {
                    Debug.LogWarning("DragonBones: armature " + armature.name + " has no animation " + animationName);
                    return null;
                }
                duration = animationData.duration;
                dataPlayTimes = animationData.playTimes;
            }
            AnimationState state = new AnimationState(animationName, duration, playTimes < 0 ? dataPlayTimes : playTimes);
            lastState = state;
            Raise(EventObject.START, state);
            return state;
        }

        /// <summary>Stops the named animation where it is, or whatever plays when the name is null.</summary>
        public void Stop(string animationName)
        {
            if (lastState != null && (animationName == null || lastState.name == animationName))
                lastState.isPlaying = false;
        }

        /// <summary>The state of the named animation when it is the one played last; otherwise null.</summary>
        public AnimationState GetState(string animationName)
        {
            return lastState != null && lastState.name == animationName ? lastState : null;
        }

        /// <summary>Moves the playing animation on by a frame's time and raises the loop ends it passes.</summary>
        internal void Advance(float deltaTime)
        {
            AnimationState state = lastState;
            if (state == null || !state.isPlaying || state.startFrame == Time.frameCount)
                return;
            state.currentTime += deltaTime * timeScale;
            int loopsDone;
            if (state._duration <= 0f)
                loopsDone = state.currentPlayTimes + 1;
            else
                loopsDone = (int)((state.currentTime + Epsilon) / state._duration);
            List<string> events = new List<string>();
            while (state.currentPlayTimes < loopsDone)
            {
                state.currentPlayTimes++;
                if (state.playTimes > 0 && state.currentPlayTimes >= state.playTimes)
                {
                    state.isPlaying = false;
                    state.isCompleted = true;
                    state.currentTime = state._duration * state.playTimes;
                    events.Add(EventObject.COMPLETE);
                    break;
                }
                events.Add(EventObject.LOOP_COMPLETE);
            }
            foreach (string type in events)
                Raise(type, state);
        }

        void Raise(string type, AnimationState state)
        {
            armature.proxy.DispatchEvent(new EventObject { type = type, armature = armature, animationState = state });
        }
    }
}
