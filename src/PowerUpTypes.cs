/// <summary>
/// The timed power-up the ninja has, if any.
/// </summary>
public enum PowerUpTypes
{
    None,
    JumpHigh,
    Shadow,
    Teleport
}
