namespace NinjaJump.Domain
{
    /// <summary>
    /// The obstacles, each named like its prefab.
    /// </summary>
    public enum ObstacleType
    {
        Bat,
        Gear,
        LightBulb,
        Mine
    }
}
