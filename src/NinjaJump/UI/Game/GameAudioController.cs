/*
 * Holds the scene's seven audio sources and plays each one on request. Volumes are read from
 * GameModel in Start and again on each UpdateSoundVolumes call. The six effect sources share the
 * effects volume, and the music source gets the music volume. No method here plays the music
 * source.
 */
using UnityEngine;

namespace NinjaJump.UI.Game
{
    /// <summary>
    /// The scene's sound sources, at the effects and music volumes the player saved.
    /// </summary>
    public sealed class GameAudioController : MonoBehaviour
    {
        [SerializeField]
        private AudioSource _gameOver;
        [SerializeField]
        private AudioSource _jumpLand;
        [SerializeField]
        private AudioSource _pointAdded;
        [SerializeField]
        private AudioSource _powerUp;
        [SerializeField]
        private AudioSource _gong;
        [SerializeField]
        private AudioSource _timePowerUp;
        [SerializeField]
        private AudioSource _music;

        private void Start()
        {
            UpdateSoundVolumes();
        }

        /// <summary>
        /// Sources keep the volumes set here until the next call, so call this again whenever the
        /// saved volumes change.
        /// </summary>
        public void UpdateSoundVolumes()
        {
            float effectsVolume = GameModel.GetSoundEffectsVolume();
            _gameOver.volume = effectsVolume;
            _jumpLand.volume = effectsVolume;
            _pointAdded.volume = effectsVolume;
            _powerUp.volume = effectsVolume;
            _gong.volume = effectsVolume;
            _timePowerUp.volume = effectsVolume;
            _music.volume = GameModel.GetMusicVolume();
        }

        /// <summary>
        /// AudioSource.Play restarts a clip that is already playing, so quick repeated calls cut
        /// the sound short instead of layering it.
        /// </summary>
        public void PlayGameOverSound()
        {
            _gameOver.Play();
        }

        public void PlayJumpLand()
        {
            _jumpLand.Play();
        }

        public void PlayPointAdded()
        {
            _pointAdded.Play();
        }

        public void PlayPowerUp()
        {
            _powerUp.Play();
        }

        public void PlayGong()
        {
            _gong.Play();
        }

        public void PlayTimePowerUp()
        {
            _timePowerUp.Play();
        }
    }
}
