/*
 * A horizontal direction or none; None is the zero default.
 */
namespace NinjaJump.UI.Game.Units.Edison
{
    public enum PlayerHorizontalDirection
    {
        None,
        Left,
        Right
    }
}
