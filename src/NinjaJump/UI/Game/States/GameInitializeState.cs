/*
 * Runs PlatformsGeneratorCommand with the controller, then on the first scheduled tick after 0.01
 * seconds switches to GameStartTimerState with the same controller.
 */
using SyroLio.Core;
using NinjaJump.UI.Game.Commands;

namespace NinjaJump.UI.Game.States
{
    public sealed class GameInitializeState : GameState
    {
        protected override void OnStart(object[] args)
        {
            base.OnStart(args);
            MonoCommand.Execute<PlatformsGeneratorCommand>(new object[] { Controller });
            ScheduleUpdate(0.01f, repeat: true);
        }

        protected override void OnScheduledUpdate()
        {
            Controller.StateMachine.ApplyState<GameStartTimerState>(new object[] { Controller });
        }
    }
}
