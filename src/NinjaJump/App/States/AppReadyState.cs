using SyroLio.Core;

namespace NinjaJump.App.States
{
    /// <summary>
    /// The app is ready: scene controllers may start.
    /// </summary>
    public sealed class AppReadyState : StateCommand
    {
    }
}
