/*
 * Shows a run's result in two counted steps. OnStart has the distance text count to the distance
 * travelled, truncated to an int. When that text raises textFinishedEvent, the coins text counts
 * to the collected coins. OnMainMenu and OnReplay go through LoadScene, which reads the target
 * controller's UISceneName attribute.
 */
using System;
using NinjaJump.UI.Menu;
using SyroLio.UI;
using UnityEngine;

namespace NinjaJump.UI.Game.Finish
{
    /// <summary>
    /// The end of a run: counts the distance up, then the coins, and marks a new best.
    /// </summary>
    public sealed class FinishPopUpController : UIPopUpController
    {
        [SerializeField]
        private GameOverText _distanceText;

        [SerializeField]
        private GameOverText _coinsText;

        [SerializeField]
        private GameObject _newBest;

        protected override void OnStart()
        {
            // The new-best marker shows only when the truncated distance beats the old score
            // strictly: 120.9 truncates to 120, so against an old score of 120 it stays hidden.
            _newBest.SetActive((int)GameModel.DistanceTravelled > GameModel.OldScore);

            _distanceText.textFinishedEvent += OnDistanceCounted;
            _distanceText.OnStartText((int)GameModel.DistanceTravelled);
        }

        private void OnDistanceCounted(object sender, EventArgs e)
        {
            _coinsText.OnStartText(GameModel.CollectedCoins);
        }

        private void OnMainMenu()
        {
            this.LoadScene<MenuStartScreenController>();
        }

        private void OnReplay()
        {
            this.LoadScene<GameSceneController>();
        }
    }
}
