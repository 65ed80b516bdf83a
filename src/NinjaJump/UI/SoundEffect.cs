namespace NinjaJump.UI
{
    /// <summary>
    /// The effects SoundManager plays, each from its own Resources path.
    /// </summary>
    public enum SoundEffect
    {
        Click,
        HitBat,
        HitGear,
        HitLightBulb,
        UnitDie
    }
}
