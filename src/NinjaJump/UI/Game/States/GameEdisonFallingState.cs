/*
 * After the ninja dies, hides the pause button and checks every 0.01 seconds until the ninja is
 * more than 5 units below GameModel.MinPlatformY, then finishes the game.
 */
using NinjaJump.UI.Game;

namespace NinjaJump.UI.Game.States
{
    public sealed class GameEdisonFallingState : GameState
    {
        protected override void OnStart(object[] args)
        {
            base.OnStart(args);
            Controller.View.PauseButton.SetActive(false);
            ScheduleUpdate(0.01f, repeat: true);
        }

        protected override void OnScheduledUpdate()
        {
            float ninjaY = Controller.Player.CachedTransform.position.y;
            if (ninjaY < GameModel.MinPlatformY - 5f)
            {
                Controller.OnGameFinish();
            }
        }
    }
}
