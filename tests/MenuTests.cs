using NinjaJump.App.States;
using PlayerStandIn;
using UnityEngine;
using Xunit;

namespace NinjaJump.Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuStartsReadyWithTheSavedCoinsAndBest()
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("Version", 1);
            PlayerPrefs.SetInt("COINS", 120);
            PlayerPrefs.SetInt("HIGH_SCORE_ADVENTURE", 345);

            Player player = new Player();
            player.Run(5);

            Assert.IsType<AppReadyState>(AppController.Instance.StateMachine.State);
            Assert.Contains("_textCollectedCoins: \"120\"", player.ScreenLines());
            Assert.Contains("_textMaxDistanceTravelled: \"Best 345 M\"", player.ScreenLines());
        }
    }
}
