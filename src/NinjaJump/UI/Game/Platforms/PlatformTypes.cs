namespace NinjaJump.UI.Game.Platforms
{
    /// <summary>
    /// The kinds of platform a BasePlatform can hold, each with its own prefab.
    /// </summary>
    public enum PlatformTypes
    {
        Simple,
        SimpleSmall,
        Small,
        YellowLight,
        Coin,
        TallJumpsPowerUp,
        ShadowPowerUp,
        Teleport,
        Samurai,
        Crumbling,
        MovingHorizontal,
        TimeBonus
    }
}
