/*
 * Seeds adventure and time-mode leaderboards through Player.Score, then checks how GameCenter
 * splits them into friends, strangers and the player's own result, and how the game scene draws a
 * marker for each. Markers sit at each result's height plus an offset: the score text 100 units
 * above it and the name 105, so Ivan's 150 shows at 250 and 255. The tests also check the menu's
 * leaderboard and achievement views, hiding and showing the markers, and that the best score
 * reached in a run appears on the board.
 */
using System.Linq;
using NinjaJump.UI.Game;
using NinjaJump.UI.Game.Platforms;
using NinjaJump.UI.Game.States;
using PlayerStandIn;
using UnityEngine;
using Xunit;
using static NinjaJump.Tests.TestSetup;

namespace NinjaJump.Tests
{
    public class LeaderboardTests
    {
        /// <summary>
        /// Board ids used both to seed scores and to match the log of the leaderboard view.
        /// </summary>
        private const string ADVENTURE = "CgkIpOHn_-oQEAIQAA";
        private const string TIME_MODE = "CgkIpOHn_-oQEAIQAQ";

        /// <summary>
        /// Friends and strangers on the adventure board, some within 500 of each other, and the
        /// player's own score.
        /// </summary>
        private static Player MenuWithBoards(int ownScore)
        {
            Player player = Start();
            player.Score(ADVENTURE, "f1", "Fumiko", 200, true);
            player.Score(ADVENTURE, "f2", "Genta", 450, true);
            player.Score(ADVENTURE, "f3", "Hana", 900, true);
            player.Score(ADVENTURE, "s0", "Hiro", 90, false);
            player.Score(ADVENTURE, "s1", "Ivan", 150, false);
            player.Score(ADVENTURE, "s2", "Jin", 500, false);
            player.Score(ADVENTURE, "s3", "Kaito", 1200, false);
            player.Score(ADVENTURE, Social.localUser.id, Social.localUser.userName, ownScore, false);
            player.Score(TIME_MODE, "f1", "Fumiko", 700, true);
            return player;
        }

        private static string[] Names(System.Collections.Generic.List<UserResult> results)
        {
            return results.Select(result => result.Profile.userName).ToArray();
        }

        [Fact]
        public void SortingKeepsTheFirstThenEachMoreThanFiveHundredAboveAndStrangersOverAHundred()
        {
            // With 200, 450 and 900 the friends keep 200 and 900, since 450 - 200 = 250 is not
            // over 500; the strangers drop 90 (not over 100) and 500 (350 above 150), keeping 150
            // and 1200.
            Player player = MenuWithBoards(400);
            player.Run(10);
            // The saved best is lowered to 300 below the board's 400, and preparing the results
            // must raise it to 400; a saved 600 above the board is kept as it is.
            PlayerPrefs.SetInt("HIGH_SCORE_ADVENTURE", 300);

            Object.FindObjectOfType<GameCenter>().PrepareGameUserResultsAdventure();

            Assert.Equal(new[] { "Fumiko", "Hana" }, Names(GameModel.UserResultsFriends));
            Assert.Equal(new[] { "Ivan", "Kaito" }, Names(GameModel.UserResultsNotFriends));
            Assert.Equal(400, GameModel.UserResultYou.Score);
            Assert.Equal(400, GameModel.GetHighScoreAdventure());

            PlayerPrefs.SetInt("HIGH_SCORE_ADVENTURE", 600);
            Object.FindObjectOfType<GameCenter>().PrepareGameUserResultsAdventure();
            Assert.Equal(600, GameModel.GetHighScoreAdventure());
        }

        [Fact]
        public void MarkersShowTheBoardAndTheBestReachesItAtTheFinish()
        {
            Player player = MenuWithBoards(400);
            player.Run(10);
            Assert.True(Social.localUser.authenticated);
            // Eight adventure entries are the seven others plus the player's own; the time-mode
            // board holds only Fumiko.
            Assert.Equal(8, GameCenter._adventureUsers.Length);
            Assert.Single(GameCenter._timeModeUsers);

            player.Press("ViewGameCenterScores");
            player.Press("ViewGameCenterAchievements");
            player.Run(6);
            // The view button pulses, so its scale must exceed 1.05 six frames after the presses.
            Assert.True(Find("_gameCenterSize").transform.localScale.x > 1.05f);
            Assert.Contains("Leaderboard " + ADVENTURE + ":", Log.ToString());
            Assert.Contains("Kaito 1200", Log.ToString());
            Assert.Contains("Achievements:", Log.ToString());

            player.Press("OnAdventure");
            player.Run(5);
            Assert.True(player.Shows("_nameText: \"Ivan\" at (10, 255)"));
            Assert.True(player.Shows("_scoreText: \"150 M\" at (10, 250)"));
            Assert.True(player.Shows("_nameText: \"Fumiko\" at (10, 305)"));
            // The player's own 400 shows its score text at 500, the same offset of 100 the other
            // markers use.
            Assert.True(player.Shows("_scoreText: \"400 M\" at (10, 500)"));

            player.Press("ToggleShowUserResults");
            Assert.DoesNotContain(player.ScreenLines(), line => line.StartsWith("_nameText"));
            Assert.True(player.Shows("_resultsButtonText: \"Show\""));
            // Hiding the markers flips the results button sprite vertically and sets its label to
            // Show.
            Assert.True(player.Shows("_resultsButton: sprite ButtonResults scale (1, -1)"));
            player.Press("ToggleShowUserResults");
            Assert.True(player.Shows("_resultsButtonText: \"Hide\""));
            Assert.True(player.Shows("_nameText: \"Ivan\" at (10, 255)"));

            player.RunUntil(() => Object.FindObjectOfType<GameSceneController>().StateMachine.State is GamePlayState);
            Ninja.transform.position = new Vector3(0f, 420f, 0f);
            player.Run(2);
            // Markers above the start appear once the ninja is placed at y = 420: Kaito's 1200 at
            // 1305 and Hana's 900 at 1005.
            Assert.True(player.Shows("_nameText: \"Kaito\" at (10, 1305)"));
            Assert.True(player.Shows("_nameText: \"Hana\" at (10, 1005)"));
            Ninja.transform.position = new Vector3(0f, 1500f, 0f);
            player.Run(2);
            Assert.DoesNotContain("Exception", Log.ToString());

            player.RunUntil(() =>
            {
                foreach (BasePlatform platform in GameModel.Platforms)
                {
                    platform.transform.position = new Vector3(1000f, platform.transform.position.y, 0f);
                }
                return Engine.SceneObjects.Any(go => go.name == "FinishPopUp");
            });
            // Reaching y = 1500 before the fall makes the saved best exceed Kaito's 1200, and the
            // board must then list the player first with it.
            int best = GameModel.GetHighScoreAdventure();
            Assert.True(best > 1300);
            player.Press("OnMainMenu");
            player.Run(2);
            player.Press("ViewGameCenterScores");
            Assert.Contains("1. " + Social.localUser.userName + " " + best, Log.ToString());

            // The board was loaded at sign-in; the second game must still pick out the player's own score.
            GameModel.UserResultYou = null;
            player.Press("OnAdventure");
            player.Run(5);
            Assert.Equal(Social.localUser.id, GameModel.UserResultYou.Profile.id);
            Assert.Equal(new[] { "Ivan", "Kaito" }, Names(GameModel.UserResultsNotFriends));
            Assert.DoesNotContain("Exception", Log.ToString());
        }

        [Fact]
        public void PassingTheLastResultsLeavesTheMarkersWhereTheyWere()
        {
            Player player = Start();
            player.Score(ADVENTURE, "f1", "Fumiko", 330, true);
            player.Score(ADVENTURE, "s1", "Ivan", 150, false);
            player.Score(ADVENTURE, Social.localUser.id, Social.localUser.userName, 321, false);
            player.Run(10);
            player.Press("OnAdventure");
            player.RunUntil(() => Object.FindObjectOfType<GameSceneController>().StateMachine.State is GamePlayState);

            Ninja.transform.position = new Vector3(0f, 600f, 0f);
            player.Run(3);

            // Fumiko's 330 stays at 435 and Ivan's 150 at 255 even after the ninja has passed both
            // at y = 600.
            Assert.True(player.Shows("_nameText: \"Fumiko\" at (10, 435)"));
            Assert.True(player.Shows("_nameText: \"Ivan\" at (10, 255)"));
            Assert.DoesNotContain("Exception", Log.ToString());
        }
    }
}
