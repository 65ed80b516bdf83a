/*
 * Singleton audio hub with one looping music AudioSource and a fixed pool of effect sources, all
 * added to its own GameObject in Init. Effects and music themes map to Resources paths through
 * static tables. PlayEffect loads a clip into the first idle pool source and returns an SFXToken,
 * or null. The media player callbacks stop the music source or resume it. Init must run before any
 * member that touches the music source.
 */
using System;
using System.Collections.Generic;
using SyroLio.Core;
using UnityEngine;

namespace NinjaJump.UI
{
    public sealed class SoundManager : MonoSingleton<SoundManager>
    {
        #region Structs

        /// <summary>
        /// Caps concurrent effects: with 2 sources, a third effect requested while both are playing
        /// is logged and skipped.
        /// </summary>
        private const int SFX_POOL_SIZE = 2;

        #endregion

        #region Fields

        /// <summary>
        /// PlayEffect indexes this directly, so an effect without an entry throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<SoundEffect, string> _typeToUrl;
        /// <summary>
        /// PlayMusic indexes this table directly, so a theme with no entry throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<MusicTheme, string> _musicThemeToUrl;
        private static Dictionary<string, SoundEffect> _raceAndTowerTypeMap;
        private static Dictionary<string, SoundEffect> _raceAndBuildTypeMap;

        /// <summary>
        /// Gates PlayMusic and the resume in StopIpodMusic; setting it false through the property
        /// also stops the current music.
        /// </summary>
        private bool _backgroundMusicEnabled = true;

        private bool _soundEffectEnabled = true;

        private AudioSource _musicAudioSource;

        /// <summary>
        /// Created empty in the instance constructor and filled only by Init.
        /// </summary>
        private readonly List<AudioSource> _effectSoundPool;

        private float _effectsVolume = 1;

        private float _musicVolume = 1;

        #endregion

        #region Constructors
        public SoundManager()
        {
            this._effectSoundPool = new List<AudioSource>();
        }

        static SoundManager()
        {
            _typeToUrl = new Dictionary<SoundEffect, string>();
            SoundManager._typeToUrl.Add(SoundEffect.Click, 				"Sounds/Effects/Click");
            SoundManager._typeToUrl.Add(SoundEffect.HitBat, 			"Sounds/Effects/HitBat");
            SoundManager._typeToUrl.Add(SoundEffect.HitGear, 			"Sounds/Effects/HitGear");
            SoundManager._typeToUrl.Add(SoundEffect.HitLightBulb, 		"Sounds/Effects/HitLightBulb");
            SoundManager._typeToUrl.Add(SoundEffect.UnitDie, 			"Sounds/Effects/UnitDie");

            SoundManager._musicThemeToUrl = new Dictionary<MusicTheme, string>();
        }
        #endregion

        #region Public Methods

        #region Music
        public Boolean IsBackgroundMusicEnabled
        {
            get
            {
                return this._backgroundMusicEnabled;
            }
            set
            {
                this._backgroundMusicEnabled = value;

                // Enabling does not start music; only a later PlayMusic or StopIpodMusic call
                // does.
                if (this._backgroundMusicEnabled)
                {

                }
                else
                {
                    this.StopMusic();
                }
            }
        }
        #endregion

        #region Sound Effects

        public Boolean IsSoundEffectEnabled
        {
            get
            {
                return this._soundEffectEnabled;
            }
            set
            {
                this._soundEffectEnabled = value;
            }
        }

        public float MusicVolume
        {
            get
            {
                return this._musicVolume;
            }
        }

        public float EffectsVolume
        {
            get
            {
                return this._effectsVolume;
            }
        }
        
        public void ChangeMusicVolume(float volume)
        {
            this._musicVolume = volume;
            // Writes to the music source directly, so calling this before Init throws
            // NullReferenceException.
            this._musicAudioSource.volume = volume;
        }
        
        public void ChangeEffectsVolume(float volume)
        {
            this._effectsVolume = volume;
            
            // Updates every pooled source, including one that is playing now.
            for(int i = 0; i < this._effectSoundPool.Count; i++)
            {
                this._effectSoundPool[i].volume = volume;
            }
        }
        #endregion

        #endregion

        #region Protected Methods

        protected override void Init ()
        {
            this._musicAudioSource = gameObject.AddComponent<AudioSource>();
            this._musicAudioSource.loop = true;
            this._musicAudioSource.playOnAwake = false;
            
            // Pooled sources are added with loop off, so each effect ends by itself and its source
            // becomes idle again.
            for(int i = 0; i < SFX_POOL_SIZE; i++)
            {
                AudioSource audioSource = gameObject.AddComponent<AudioSource>();
                audioSource.loop = false;
                this._effectSoundPool.Add(audioSource);
            }
        }
        #endregion

        #region Ipod Deaults


        /// <summary>
        /// Choosing a device track stops game music, and cancelling brings it back while music is
        /// on.
        /// </summary>
        void OnMediaPlayerFinishedChoose(int obj)
        {   
            this.PlayIpodMusic();
        }
        void OnMediaPlayerCancelled()
        {   
            this.StopIpodMusic();
        }
        #endregion

        #region Game Music

        public void StopMusic()
        {
            // Stops playback and frees the clip's data with Resources.UnloadAsset; does nothing if
            // no clip was ever assigned.
            if (this._musicAudioSource.clip != null)
            {
                this._musicAudioSource.Stop();

                Resources.UnloadAsset(this._musicAudioSource.clip);
            }
        }

        public void PlayMusic(MusicTheme theme)
        {
            if (this.IsBackgroundMusicEnabled)
            {
                // The previous clip is freed before the next theme's clip is loaded.
                if (this._musicAudioSource.clip != null)
                {
                    Resources.UnloadAsset(this._musicAudioSource.clip);
                }

                // The as cast gives null when the path loads nothing or loads something other than
                // an AudioClip.
                this._musicAudioSource.clip = Resources.Load(SoundManager._musicThemeToUrl[theme]) as AudioClip;
                this._musicAudioSource.Play();
            }
        }

        #endregion

        #region Game Audio Effects
        
        public SFXToken PlayEffect(SoundEffect effect)
        {
            return this.PlayEffect(effect, 0L);
        }
        
        public SFXToken PlayEffect(SoundEffect effect, ulong delay)
        {
            if (this.IsSoundEffectEnabled)
            {               
                // Takes the first idle source in order; for example, if source 0 is playing and
                // source 1 is idle, source 1 gets the clip.
                for(int i = 0; i < this._effectSoundPool.Count; i++)
                {
                    if (this._effectSoundPool[i].isPlaying == false)
                    {
                        AudioSource audioSource = this._effectSoundPool[i];
                        audioSource.clip = Resources.Load(SoundManager._typeToUrl[effect]) as AudioClip;
                        
                        if (delay > 0)
                        {
                            // Unity's AudioSource.Play(ulong) counts the delay in samples, not
                            // seconds.
                            audioSource.Play(delay);
                        }
                        else
                        {
                            audioSource.PlayOneShot(audioSource.clip);
                        }
                        
                        return new SFXToken(audioSource);
                    }
                }
                
                // Reached only when every pooled source is busy; the request is dropped rather
                // than queued.
                MonoLog.Log(MonoLogChannel.Sound, string.Format("Effect {0} was skipped because not free slots found", effect));
            }

            // Also returned when effects are disabled, so callers must handle null.
            return null;
        }
        #endregion

        #region Ipod Music
        public bool IsIpodMusicPlaying
        {
            get
            {
                return this._isIpodMusicPlaying;
            }
        }
        
        public void PlayIpodMusic()
        {
            // Only stops the source; the clip stays assigned, so StopIpodMusic can play it again.
            _isIpodMusicPlaying = true;
            _musicAudioSource.Stop();
            
        }
        
        public void StopIpodMusic()
        {
            _isIpodMusicPlaying = false;
            // Replays the clip still assigned to the music source, but only when the source is
            // idle and music is enabled.
            if(!_musicAudioSource.isPlaying && this.IsBackgroundMusicEnabled)
            {
                _musicAudioSource.Play();   
            }
        }
        
        private bool _isIpodMusicPlaying = false;
        #endregion
    }
}
