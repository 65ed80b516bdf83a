/*
 * Drives the game through the test Player from the menu into a run, then checks pausing, the pause
 * menu's control and exit choices, and the Time Mode countdown. The helpers build on StartRun.
 * Playing waits for the controller's state machine to reach GamePlayState and lets ten more frames
 * pass. Paused then presses Escape and runs one frame so the pause popup is on screen. Every test
 * begins with a fresh Start, which wipes PlayerPrefs and reseeds Random, so no test depends on
 * another's leftovers.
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
    public class PauseAndTimeModeTests
    {
        /// <summary>
        /// Looked up anew on each access, so after a replay reloads the Game scene it points at the
        /// new scene's controller.
        /// </summary>
        private static GameSceneController Controller
        {
            get { return Object.FindObjectOfType<GameSceneController>(); }
        }

        private static Player Playing(string button = "OnAdventure")
        {
            Player player = StartRun(null, button);
            // StartRun returns before the countdown ends, so waiting for GamePlayState rather than
            // a fixed frame count keeps the helper independent of the countdown's length.
            player.RunUntil(() => Controller.StateMachine.State is GamePlayState);
            player.Run(10);
            return player;
        }

        private static Player Paused(string button = "OnAdventure")
        {
            Player player = Playing(button);
            player.Key(KeyCode.Escape);
            player.Run(1);
            return player;
        }

        [Fact]
        public void BackKeyPausesTheRunAndNearlyStopsTime()
        {
            Player player = Playing("OnTimeMode");
            Assert.True(player.Shows("PauseButton: shown"));

            player.Key(KeyCode.Escape);
            player.Run(1);
            // The ninja's position and the exact TimeText line are captured after the pause takes
            // effect; if the clock kept counting, the 60 later frames would change TimeText and
            // Shows(clock) would fail.
            Vector3 ninja = Ninja.transform.position;
            string clock = player.ScreenLines().Single(line => line.StartsWith("TimeText"));
            player.Run(60);

            Assert.IsType<GamePauseState>(Controller.StateMachine.State);
            Assert.True(player.Shows("PausePopUp: shown"));
            Assert.DoesNotContain(player.ScreenLines(), line => line.StartsWith("PauseButton") || line.StartsWith("_buttonDoubleJump"));
            // The 0.1 tolerance allows the small motion left when time is nearly, not fully,
            // stopped.
            Assert.True(Vector3.Distance(ninja, Ninja.transform.position) < 0.1f);
            Assert.True(player.Shows(clock));
        }

        [Fact]
        public void ControlChoiceSwapsTheMarkersAndSteersTheRestOfTheRun()
        {
            Player player = Paused();
            // A fresh run starts with the accelerometer marker selected.
            Assert.True(player.Shows("_accelerometerOn: shown at (20, 0)"));

            player.Press("OnSetUseSwipe");
            Assert.True(player.Shows("_swipeOn: shown at (-20, 0)"));
            Assert.DoesNotContain("_accelerometerOn: shown at (20, 0)", player.ScreenLines());
            Assert.False(GameModel.ControlsAccelerometer);
            player.Press("Close");
            Assert.True(player.Shows("_buttonLeft: shown"));
            // Holding A for 10 frames must carry the ninja more than 5 units left, which only
            // holds if the chosen button control now steers the run.
            float x = Ninja.transform.position.x;
            player.Key(KeyCode.A, 10);
            Assert.True(Ninja.transform.position.x < x - 5f);

            player.Key(KeyCode.Escape);
            player.Run(1);
            player.Press("OnSetUseAccellerometer");
            Assert.True(player.Shows("_accelerometerOn: shown at (20, 0)"));
            Assert.True(GameModel.ControlsAccelerometer);
            player.Press("Close");
            x = Ninja.transform.position.x;
            // A tilt of 0.5 over 10 frames must carry the ninja more than 5 units right once the
            // accelerometer is chosen again.
            player.Tilt(0.5f, 10);
            Assert.True(Ninja.transform.position.x > x + 5f);
        }

        [Fact]
        public void CloseResumesAtNormalSpeedWithTheButtonsBack()
        {
            Player player = Paused();

            player.Press("Close");

            Assert.Equal(1f, Time.timeScale);
            Assert.IsType<GamePlayState>(Controller.StateMachine.State);
            // The popup is expected to be gone from the scene, not just hidden.
            Assert.DoesNotContain(Engine.SceneObjects, go => go.name == "PausePopUp");
            Assert.True(player.Shows("PauseButton: shown"));
            Assert.True(player.Shows("_buttonDoubleJump: shown"));
            float y = Ninja.transform.position.y;
            player.Run(10);
            // A change of more than 1 unit in height over 10 frames shows the ninja moves again at
            // full speed.
            Assert.True(System.Math.Abs(Ninja.transform.position.y - y) > 1f);
        }

        [Fact]
        public void ReplayAndMainMenuLeaveThePauseAtNormalSpeed()
        {
            Player player = Paused();
            player.Press("OnReplay");
            // Checked right after the press, before any frame runs, so the button handler itself
            // must restore the time scale.
            Assert.Equal(1f, Time.timeScale);
            player.Run(1);
            Assert.Equal("Game", Engine.SceneName);
            // One frame later the Game scene is loaded anew and its state machine starts over.
            Assert.IsType<GameInitializeState>(Controller.StateMachine.State);

            player.RunUntil(() => Controller.StateMachine.State is GamePlayState);
            player.Key(KeyCode.Escape);
            player.Run(1);
            player.Press("OnMainMenu");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("Menu", Engine.SceneName);
        }

        [Fact]
        public void BackKeyWhilePausedQuits()
        {
            Player player = Paused();

            player.Key(KeyCode.Escape);

            Assert.True(player.HasQuit);
        }

        [Fact]
        public void TimeModeCountsAMinuteDownWithBonusesThenEndsTheRun()
        {
            // The only nonempty list is TimeBonus with an amount of 1, so at most one time-bonus
            // platform is expected.
            GameSegment oneBonus = Segment();
            oneBonus.TimeBonusChanceSegments.Add(new ChanceSegment(0, 10000000, 1f, 1));
            Player player = StartRun(oneBonus, "OnTimeMode");
            // The Adventure best is seeded after Start wiped PlayerPrefs, so the end of the test
            // can show a Time Mode finish leaves it alone.
            PlayerPrefs.SetInt("HIGH_SCORE_ADVENTURE", 5000);
            Assert.True(player.Shows("TimeText: \"1:00\""));

            // The clock starts at 60 seconds, so passing 60 can only come from a time bonus.
            player.RunUntil(() => GameModel.TimeModeTimer > 60f);
            Assert.Contains(player.ScreenLines(), line => line.StartsWith("NotificationText: \"Time Added!\""));

            bool outOfTime = false;
            player.RunUntil(() =>
            {
                // Re-stacking the platforms above the ninja each frame keeps it landing, so the
                // run can end only by the clock, within 9000 frames.
                foreach (BasePlatform platform in GameModel.Platforms)
                {
                    platform.transform.position = new Vector3(0f, platform.transform.position.y, 0f);
                }
                // The flag is OR-ed each frame because the notification may be on screen only
                // briefly before the ninja dies.
                outOfTime |= player.ScreenLines().Any(line => line.StartsWith("NotificationText: \"Out Of Time!\""));
                return !Ninja.Model.Alive;
            }, 9000);
            Assert.True(outOfTime);
            Assert.True(player.Shows("TimeText: \"0:00\""));

            player.RunUntil(() => Engine.SceneObjects.Any(go => go.name == "FinishPopUp"));
            // The Time Mode best is the distance cut to an int.
            Assert.Equal((int)GameModel.DistanceTravelled, PlayerPrefs.GetInt("HIGH_SCORE_TIMEMODE", 0));
            Assert.Equal(5000, GameModel.GetHighScoreAdventure());
            Assert.DoesNotContain("Exception", Log.ToString());
        }
    }
}
