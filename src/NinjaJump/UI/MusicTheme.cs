namespace NinjaJump.UI
{
    /// <summary>
    /// The music SoundManager can play; the game has none yet.
    /// </summary>
    public enum MusicTheme
    {
    }
}
