using NinjaJump.UI;
using SyroLio.Core;
using SyroLio.UI;

namespace NinjaJump.App.States
{
    /// <summary>
    /// Hands the pop-up factory to the framework, then makes the app ready. args[0] is the
    /// AppController.
    /// </summary>
    public sealed class AppInitializeState : StateCommand
    {
        protected override void OnStart(object[] args)
        {
            UIController.PopUpFactory = new PopUpFactory();
            ((AppController)args[0]).StateMachine.ApplyState<AppReadyState>();
        }
    }
}
