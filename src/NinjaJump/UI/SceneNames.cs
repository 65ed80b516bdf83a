/*
 * Holds scene names as constants; Game must match a scene name in the build settings.
 */
namespace NinjaJump.UI
{
    public static class SceneNames
    {
        public const string Game = "Game";
    }
}
