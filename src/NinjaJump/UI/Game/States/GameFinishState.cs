/*
 * Ends a run: it restores normal time scale, offers the travelled distance as a high score and
 * banks the collected coins. It reports the score for Adventure or TimeMode, opens the finish
 * pop-up and hides the in-game info UI.
 */
using SyroLio.Core;
using NinjaJump.UI.Game.Backgrounds;
using NinjaJump.UI.Game.Finish;
using UnityEngine;

namespace NinjaJump.UI.Game.States
{
    public sealed class GameFinishState : GameState
    {
        protected override void OnStart(object[] args)
        {
            base.OnStart(args);
            Time.timeScale = 1f;
            GameModel.TrySetHighScore((int)(GameModel.DistanceTravelled));
            GameModel.AddCoins(GameModel.CollectedCoins);
            if (GameModel.NinjaGameMode == GameMode.Adventure)
            {
                GameCenter.ScoreUpdateAdventure();
            }
            if (GameModel.NinjaGameMode == GameMode.TimeMode)
            {
                GameCenter.ScoreUpdateTimeMode();
            }
            Controller.OpenPopUp<FinishPopUpController>();
            Controller.View.SetInfoUIsEnabled(false);
        }

        protected override void OnUpdate()
        {
            // Time scale is reset every frame as well as on start; Escape quits the application.
            Time.timeScale = 1f;
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
    }
}
