// Stand-in for the Unity engine's sound and animation: no sound is made and no pose is drawn, but a
// source plays and a clip runs for the length of its clip, so isPlaying answers as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.length = lengthSamples / (float)frequency;
            return clip;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        private const float SAMPLE_RATE = 44100f;

        private bool _playing;

        private float _playStart;

        private float _oneShotEnd;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool playOnAwake { get; set; } = true;

        public bool isPlaying
        {
            get
            {
                bool clipPlaying = _playing && clip != null && (loop || Time.RealTime < _playStart + clip.length);
                return clipPlaying || Time.RealTime < _oneShotEnd;
            }
        }

        public void Play()
        {
            Play(0UL);
        }

        /// <summary>
        /// The delay is in samples at 44.1 kHz.
        /// </summary>
        public void Play(ulong delay)
        {
            _playing = true;
            _playStart = Time.RealTime + delay / SAMPLE_RATE;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null)
            {
                _oneShotEnd = Time.RealTime + clip.length;
            }
        }

        public void Stop()
        {
            _playing = false;
            _oneShotEnd = 0f;
        }

        private void Awake()
        {
            if (playOnAwake)
            {
                Play();
            }
        }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AnimationState
    {
        public AnimationClip clip { get; internal set; }
    }

    public sealed class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

        private AnimationState _playing;

        private float _playStart;

        public AnimationClip clip { get; set; }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                return _states.TryGetValue(name, out state) ? state : null;
            }
        }

        public bool isPlaying
        {
            // Turns false one clip length after Play here, whatever the clip's wrap mode, whereas
            // in Unity a looping clip keeps playing.
            get { return _playing != null && Time.time < _playStart + _playing.clip.length; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            _states[newName] = new AnimationState { clip = clip };
        }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.Log("The animation state " + animation + " could not be played because it couldn't be found");
                return false;
            }
            _playing = state;
            _playStart = Time.time;
            return true;
        }
    }
}
