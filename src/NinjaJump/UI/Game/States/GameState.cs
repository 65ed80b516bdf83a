/*
 * Base for game states; OnStart takes the GameSceneController from args[0], so callers of
 * ApplyState must pass it first.
 */
using SyroLio.Core;

namespace NinjaJump.UI.Game.States
{
    public abstract class GameState : StateCommand
    {
        protected GameSceneController Controller
        {
            get;
            private set;
        }

        protected override void OnStart(object[] args)
        {
            Controller = (GameSceneController)args[0];
        }
    }
}
