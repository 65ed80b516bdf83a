using UnityEngine;

namespace NinjaJump.UI
{
    /// <summary>
    /// The source an effect plays on.
    /// </summary>
    public sealed class SFXToken
    {
        public SFXToken(AudioSource audioSource)
        {
            AudioSource = audioSource;
        }

        public AudioSource AudioSource { get; private set; }
    }
}
