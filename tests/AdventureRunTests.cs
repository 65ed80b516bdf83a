/*
 * Plays adventure runs frame by frame through a Player that feeds keys, touches, tilt, swipes and
 * button presses, then checks the ninja's physics, the game model and the rendered screen lines.
 * Runs are started with the shared TestSetup helpers, often with the platform mix forced by
 * Segment so only one kind of platform is generated. Platforms are moved sideways to decide the
 * outcome: pushed to x = 1000 they are out of reach and the ninja keeps flying or falls, and
 * pulled to x = 0 they catch it. The Landed and Airborne properties and RunUntil conditions
 * sequence each test, so every step waits for a state rather than a fixed number of frames where
 * the timing is not itself under test.
 */
using System.Collections.Generic;
using System.Linq;
using NinjaJump.UI.Game;
using NinjaJump.UI.Game.Finish;
using NinjaJump.UI.Game.Platforms;
using NinjaJump.UI.Game.States;
using NinjaJump.UI.Game.Units.Edison.States;
using PlayerStandIn;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;
using static NinjaJump.Tests.TestSetup;

namespace NinjaJump.Tests
{
    public class AdventureRunTests
    {
        /// <summary>
        /// True only while the ninja's state machine is in NinjaOnPlatformState; the tests use it
        /// as the signal that a landing has happened.
        /// </summary>
        private static bool Landed
        {
            get { return Ninja.StateMachine.State is NinjaOnPlatformState; }
        }

        /// <summary>
        /// Needs a non-kinematic rigidbody as well as an alive state, so a live state in which
        /// physics is switched off does not count as flight.
        /// </summary>
        private static bool Airborne
        {
            get { return Ninja.StateMachine.State is NinjaAliveState && !Ninja.rigidbody.isKinematic; }
        }

        [Fact]
        public void AdventureCountsDownThreeTwoOneThenLaunchesTheNinja()
        {
            Player player = StartRun();
            Assert.Equal("Game", Engine.SceneName);
            Assert.Equal(GameMode.Adventure, GameModel.NinjaGameMode);
            // Escape during the countdown must not open the pause pop-up, which would show as a
            // screen line starting with PausePopUp.
            player.Key(KeyCode.Escape);
            Assert.DoesNotContain(player.ScreenLines(), line => line.StartsWith("PausePopUp"));
            player.Press("Close");

            // Each distinct TimerText line is recorded once, in the order it first appears,
            // however many frames it stays on screen; the wait ends once the ninja has a state and
            // the controller has reached GamePlayState.
            var counted = new List<string>();
            player.RunUntil(() =>
            {
                string timer = player.ScreenLines().FirstOrDefault(line => line.StartsWith("TimerText"));
                if (timer != null && !counted.Contains(timer))
                {
                    counted.Add(timer);
                }
                return Ninja.StateMachine.State != null && Controller.StateMachine.State is GamePlayState;
            });

            // The countdown must be exactly 3, 2, 1 with no other timer text, so an extra line
            // such as a fourth digit would fail here.
            Assert.Equal(new[] { "TimerText: \"3\"", "TimerText: \"2\"", "TimerText: \"1\"" }, counted);
            player.Run(1);
            // One frame into play the launch must already give the ninja an upward speed above
            // 250.
            Assert.True(Ninja.rigidbody.velocity.y > 250f);
            Assert.DoesNotContain("Exception", Log.ToString());
        }

        /// <summary>
        /// Leaves the ninja in the air: every platform is moved far out of its way.
        /// </summary>
        private static void ClearTheWay()
        {
            foreach (BasePlatform platform in GameModel.Platforms)
            {
                // Only x changes (and z is set to 0), so each platform keeps its height but lies
                // far outside the ninja's horizontal reach.
                platform.transform.position = new Vector3(1000f, platform.transform.position.y, 0f);
            }
        }

        private static Player Launched(PlatformTypes? kind = null)
        {
            // A null kind keeps the default platform mix; otherwise every platform is generated
            // from a segment holding only that kind, at weight 1.
            Player player = StartRun(kind == null ? null : Segment((kind.Value, 1f)));
            player.RunUntil(() => Controller.StateMachine.State is GamePlayState);
            // The extra frame lets the launch act on the ninja before the caller starts checking.
            player.Run(1);
            return player;
        }

        [Fact]
        public void KeysAndTouchSteerTheNinjaWhenTiltIsOff()
        {
            Player player = Launched();
            ClearTheWay();
            // Tilt is turned off after the launch, so from here only keys and touches should move
            // the ninja.
            GameModel.ControlsAccelerometer = false;

            float x = Ninja.transform.position.x;
            // Twenty frames of A must carry the ninja more than 20 units left, and a negative
            // localScale.x is how it faces left.
            player.Key(KeyCode.A, 20);
            Assert.True(Ninja.transform.position.x < x - 20f);
            Assert.True(Ninja.transform.localScale.x < 0f);

            x = Ninja.transform.position.x;
            // A touch at x = 600 steers right and one at x = 100 steers left, while one at (100,
            // 800) must move the ninja less than 5 units, so touches that high on the screen do
            // not steer.
            player.Touch(600f, 100f, 20);
            Assert.True(Ninja.transform.position.x > x + 20f);
            Assert.True(Ninja.transform.localScale.x > 0f);

            x = Ninja.transform.position.x;
            player.Touch(100f, 100f, 20);
            Assert.True(Ninja.transform.position.x < x - 20f);

            x = Ninja.transform.position.x;
            player.Touch(100f, 800f, 20);
            Assert.True(System.Math.Abs(Ninja.transform.position.x - x) < 5f);

            x = Ninja.transform.position.x;
            player.Key(KeyCode.D, 20);
            Assert.True(Ninja.transform.position.x > x + 20f);
        }

        [Fact]
        public void TiltSteersTheNinjaAndItWrapsAtTheEdges()
        {
            Player player = Launched();
            ClearTheWay();

            player.Tilt(-0.5f, 20);
            Assert.True(Ninja.transform.position.x < -20f);
            Assert.True(Ninja.transform.localScale.x < 0f);

            // The screen edges come from the view's Right and Left transforms, read after the
            // first tilt.
            float right = Controller.View.Right.position.x;
            float left = Controller.View.Left.position.x;
            bool wrapped = false;
            float last = Ninja.transform.position.x;
            // Up to 120 frames of right tilt; a wrap is detected as a drop of more than 100 units
            // in one frame, after which the ninja must sit within 5 units right of the left edge
            // and still face right.
            for (int i = 0; i < 120 && !wrapped; i++)
            {
                player.Tilt(0.5f, 1);
                float x = Ninja.transform.position.x;
                wrapped = x < last - 100f;
                last = x;
            }
            Assert.True(wrapped);
            Assert.True(last >= left && last < left + 5f);
            Assert.True(Ninja.transform.localScale.x > 0f);
        }

        [Fact]
        public void WKeySwipeUpAndTheJumpButtonEachJumpAgainInTheAir()
        {
            Player player = Launched();

            // AssertJumpsAgain ends with the ninja on a platform, so each of the three inputs is
            // tested from a fresh fall.
            AssertJumpsAgain(player, () => player.Key(KeyCode.W));
            AssertJumpsAgain(player, () => player.Swipe(FingerGestures.SwipeDirection.Up));
            AssertJumpsAgain(player, () => player.Press("ButtonJump"));
        }

        /// <summary>
        /// In the next fall, the input turns the ninja upward. A key pressed in a frame without a
        /// fixed step is not seen there, so a key gets one more try.
        /// </summary>
        private static void AssertJumpsAgain(Player player, System.Action input)
        {
            // Waiting for a fall faster than 20 units downward leaves room to see the input turn
            // the ninja upward.
            player.RunUntil(() => Airborne && Ninja.rigidbody.velocity.y < -20f);
            float fallSpeed = Ninja.rigidbody.velocity.y;
            input();
            // The input is repeated only if it gained less than 100 of upward speed; afterwards
            // the gain must exceed 150, so a fall at -60 must end above 90.
            if (Ninja.rigidbody.velocity.y < fallSpeed + 100f)
            {
                input();
            }
            Assert.True(Ninja.rigidbody.velocity.y > fallSpeed + 150f);
            player.RunUntil(() =>
            {
                // Every frame, every platform is recentred at x = 0 so the ninja comes down on one
                // and the wait can end on Landed.
                foreach (BasePlatform platform in GameModel.Platforms)
                {
                    platform.transform.position = new Vector3(0f, platform.transform.position.y, 0f);
                }
                return Landed;
            });
        }

        [Fact]
        public void NinjaLandsBouncesHigherOnTheSamePlatformAndTheViewFollows()
        {
            Player player = StartRun(Segment((PlatformTypes.YellowLight, 1f)));
            // The first YellowLight platform above y = 260 is kept in place and all others are
            // pushed away, so the ninja can only land and bounce on this one.
            BasePlatform stay = GameModel.Platforms.First(platform => platform.transform.position.y > 260f);
            foreach (BasePlatform platform in GameModel.Platforms.Where(platform => platform != stay))
            {
                platform.transform.position = new Vector3(1000f, platform.transform.position.y, 0f);
            }
            float cameraStart = Camera.main.transform.position.y;
            player.RunUntil(() => Landed);
            player.Run(1);
            Assert.True(Ninja.ninjaView.FBX.isPlaying);
            // Resting on a platform puts the ninja 10 units above the platform's y, checked to one
            // decimal place.
            Assert.Equal(stay.transform.position.y + 10f, Ninja.transform.position.y, 1);
            // The shadow sits 5 units above the platform; the invariant culture keeps the expected
            // text using a dot as decimal separator whatever the machine's locale.
            Assert.True(player.Shows("_shadow: shown at (0, " + (stay.transform.position.y + 5f).ToString(System.Globalization.CultureInfo.InvariantCulture) + ")"));

            var apexes = new List<float>();
            for (int bounce = 0; bounce < 3; bounce++)
            {
                player.RunUntil(() => Airborne);
                float apex = 0f;
                player.RunUntil(() =>
                {
                    // Clamping y between the apex so far and float.MaxValue keeps the larger of
                    // the two, so apex ends as the highest point of that bounce.
                    apex = Mathf.Clamp(Ninja.transform.position.y, apex, float.MaxValue);
                    return Landed;
                });
                apexes.Add(apex);
            }
            // Each of the three bounces must peak more than 5 units above the one before it.
            Assert.True(apexes[1] > apexes[0] + 5f && apexes[2] > apexes[1] + 5f);

            Assert.NotEqual(cameraStart, Camera.main.transform.position.y);
            Assert.True(System.Math.Abs(Camera.main.transform.position.y - Ninja.transform.position.y) < 30f);
            Assert.True(GameModel.MinPlatformY > 0f);
            // Platforms generated above the camera must still be YellowLight ones, with a live
            // _platform named after the forced kind.
            Assert.Contains(GameModel.Platforms, platform => platform.transform.position.y > Camera.main.transform.position.y + 100f
                && platform._platform != null && platform._platform.name == "YellowLight");
            player.Run(6);
            // After six frames the distance and best labels show DistanceTravelled truncated to an
            // int, e.g. 123.9 shows as "123 m".
            Assert.True(player.Shows("LabelDistance: \"" + (int)GameModel.DistanceTravelled + " m\""));
            Assert.True(player.Shows("LabelHighScore: \"" + (int)GameModel.DistanceTravelled + " m\""));
            Assert.True(player.Shows("LabelCoins: \"0\""));
            Assert.DoesNotContain("Exception", Log.ToString());
        }

        [Fact]
        public void CoinsAreCollectedAndCounted()
        {
            Player player = Launched(PlatformTypes.Coin);
            int coinsBefore = Engine.SceneObjects.Count(go => go.name.StartsWith("CoinsTransforms"));

            player.RunUntil(() => Landed);
            player.Run(6);

            Assert.True(GameModel.CollectedCoins > 0);
            // Every collected coin removes one CoinsTransforms object from the scene, so the count
            // drops by exactly CollectedCoins.
            Assert.Equal(coinsBefore - GameModel.CollectedCoins, Engine.SceneObjects.Count(go => go.name.StartsWith("CoinsTransforms")));
            Assert.True(player.Shows("LabelCoins: \"" + GameModel.CollectedCoins + "\""));
        }

        [Fact]
        public void HighJumpDoublesTheJump()
        {
            Player player = Launched(PlatformTypes.TallJumpsPowerUp);

            player.RunUntil(() => Ninja.Model.PowerUp == PowerUpTypes.JumpHigh);
            // The high-jump power-up starts with a timer of 5, checked to one decimal place.
            Assert.Equal(5f, Ninja.Model.PowerUpTimer, 1);
            player.RunUntil(() => Landed);
            player.RunUntil(() => Airborne);

            // Dividing out JumpMultiplier must leave an ordinary jump speed between 370 and 400,
            // which shows the multiplier alone raised it.
            Assert.InRange(Ninja.rigidbody.velocity.y / Ninja.Model.JumpMultiplier, 370f, 400f);
        }

        [Fact]
        public void ShadowChangesTheSkinAndShieldsFromSamurai()
        {
            Player player = Launched(PlatformTypes.ShadowPowerUp);

            player.RunUntil(() => Ninja.Model.PowerUp == PowerUpTypes.Shadow);
            player.Run(1);

            Assert.Contains(player.ScreenLines(), line => line.StartsWith("NinjaMeshPart: shown with NinjaShadow"));
            Assert.False(Ninja.Vulnerable());
            // Unlike the high jump, the shadow power-up starts with a timer of 7.
            Assert.Equal(7f, Ninja.Model.PowerUpTimer, 1);
        }

        [Fact]
        public void TeleportFliesUpThroughPlatformsForThreeSeconds()
        {
            Player player = Launched(PlatformTypes.Teleport);

            player.RunUntil(() => Ninja.Model.PowerUp == PowerUpTypes.Teleport);
            // From here the first segment generates only Simple platforms, which the teleporting
            // ninja must pass through.
            GameModel._gamePlatformsBalance[0] = Segment((PlatformTypes.Simple, 1f));
            float start = Ninja.transform.position.y;
            // After 170 frames the ninja is still teleporting, with its collider off, more than
            // 500 units higher and the camera no more than 5 units below it; 20 frames later the
            // power-up has ended and collider and gravity are back.
            player.Run(170);

            Assert.Equal(PowerUpTypes.Teleport, Ninja.Model.PowerUp);
            Assert.False(Ninja.collider.enabled);
            Assert.True(Ninja.transform.position.y > start + 500f);
            Assert.True(Camera.main.transform.position.y >= Ninja.transform.position.y - 5f);

            player.Run(20);
            Assert.Equal(PowerUpTypes.None, Ninja.Model.PowerUp);
            Assert.True(Ninja.collider.enabled);
            Assert.True(Ninja.rigidbody.useGravity);
        }

        [Fact]
        public void SamuraiHurtsOnTheWayUpAndKillsOnTheWayDown()
        {
            Player player = Start();
            player.Run(5);
            player.Press("OnAdventure");
            player.Run(1);
            // The samurai-only mix is set after one frame in the game scene and before the next
            // three, and the Single call below then requires that exactly one samurai platform
            // exists.
            GameModel._gamePlatformsBalance = new List<GameSegment> { Segment((PlatformTypes.Samurai, 1f)) };
            GameModel.LastSamuraiHeight = -100f;
            player.Run(3);
            BasePlatform samurai = GameModel.Platforms.Single(platform => platform._platform.name == "Samurai");
            foreach (BasePlatform platform in GameModel.Platforms)
            {
                platform.transform.position = new Vector3(platform == samurai ? 0f : 1000f, platform.transform.position.y, 0f);
            }

            // The first hit leaves one health and the ninja alive and still moving up; a later
            // contact must kill it and count one samurai death.
            player.RunUntil(() => Ninja.Model.health == 1);
            Assert.True(Ninja.Model.Alive);
            Assert.True(Ninja.rigidbody.velocity.y > 0f);
            player.RunUntil(() => !Ninja.Model.Alive);

            Assert.IsType<NinjaDeadState>(Ninja.StateMachine.State);
            Assert.Equal(1, GameModel.SamuraiDeaths);
        }

        [Fact]
        public void CrumblingPlatformFallsApartUnderTheNinja()
        {
            Player player = Launched(PlatformTypes.Crumbling);

            player.RunUntil(() => Landed);
            // The platform nearest the ninja right after landing is taken as the one it stands on.
            BasePlatform under = GameModel.Platforms.OrderBy(platform => Vector3.Distance(platform.transform.position, Ninja.transform.position)).First();
            // Thirty frames later that platform must have lost its _platform object and its
            // collider, and a Petals object must be in the scene.
            player.Run(30);

            Assert.True(under._platform == null);
            Assert.False(under.collider.enabled);
            Assert.Contains(Engine.SceneObjects, go => go.name == "Petals");
        }

        [Fact]
        public void MovingPlatformsSweepTenUnitsEachWay()
        {
            Player player = Launched(PlatformTypes.MovingHorizontal);
            // The highest platform with a live _platform is followed, and the same object must
            // stay on it through all 240 frames.
            BasePlatform moving = GameModel.Platforms.Where(platform => platform._platform != null).OrderBy(platform => platform.transform.position.y).Last();
            GameObject sweeping = moving._platform;
            float least = moving.transform.position.x;
            float most = least;

            for (int i = 0; i < 240; i++)
            {
                player.Run(1);
                Assert.Same(sweeping, moving._platform);
                least = System.Math.Min(least, moving.transform.position.x);
                most = System.Math.Max(most, moving.transform.position.x);
            }

            // The swept range must be 17.5 to 20.5 units wide, about 10 each way, centred within 1
            // unit of x = 0.
            Assert.InRange(most - least, 17.5f, 20.5f);
            Assert.InRange((most + least) / 2f, -1f, 1f);
        }

        [Fact]
        public void FallingEndsTheRunWithItsResultsSavedAndShown()
        {
            Player player = Launched();
            // The 5 saved coins plus the 30 set on the model must give 35 in total once the run
            // ends.
            PlayerPrefs.SetInt("COINS", 5);
            Ninja.transform.position = new Vector3(0f, 800f, 0f);
            player.Run(3);
            GameModel.CollectedCoins = 30;

            // Each frame keeps every platform out of reach, so the ninja from y = 800 falls until
            // the finish pop-up appears.
            player.RunUntil(() =>
            {
                ClearTheWay();
                return Engine.SceneObjects.Any(go => go.name == "FinishPopUp");
            });
            int distance = (int)GameModel.DistanceTravelled;
            Assert.True(distance > 600);
            Assert.Equal(distance, GameModel.GetHighScoreAdventure());
            Assert.Equal(35, GameModel.GetCoinsAmount());
            ILeaderboard board = Social.CreateLeaderboard();
            board.id = "CgkIpOHn_-oQEAIQAA";
            board.LoadScores(loaded => { });
            // The leaderboard must hold a single score equal to the truncated distance of this
            // run.
            Assert.Equal(distance, board.scores.Single().value);
            string[] achievements = null;
            Social.LoadAchievements(loaded => achievements = loaded.Select(a => a.id).ToArray());
            Assert.Contains("CgkIpOHn_-oQEAIQCA", achievements);
            Assert.Contains("CgkIpOHn_-oQEAIQEA", achievements);

            // The 130 frames give the finish pop-up time to show its texts, including the new-best
            // mark for the first run.
            player.Run(130);
            Assert.True(player.Shows("_distanceText: \"Distance: " + distance + "\" at (0, 10)"));
            Assert.True(player.Shows("_coinsText: \"Coins: 30\""));
            Assert.True(player.Shows("_newBest: shown at (0, 30)"));

            player.Press("OnReplay");
            player.Run(1);
            Assert.Equal("Game", Engine.SceneName);
            Assert.Equal(0f, GameModel.DistanceTravelled);
            player.RunUntil(() => Controller.StateMachine.State is GamePlayState);
            player.Run(1);
            // Placed 150.5 above the best distance, the second run must end at distance + 0.5,
            // whose truncated value equals the saved best, so the new-best mark must not show.
            Ninja.transform.position = new Vector3(0f, distance + 150.5f, 0f);
            Ninja.rigidbody.velocity = Vector3.zero;
            player.RunUntil(() =>
            {
                ClearTheWay();
                return Engine.SceneObjects.Any(go => go.name == "FinishPopUp");
            });
            player.Run(130);
            Assert.Equal(distance + 0.5f, GameModel.DistanceTravelled, 0.1f);
            Assert.DoesNotContain("_newBest: shown at (0, 30)", player.ScreenLines());

            player.Press("OnMainMenu");
            player.Run(2);
            // Back in the menu, the best shown is still the first run's distance.
            Assert.True(player.Shows("_textMaxDistanceTravelled: \"Best " + distance + " M\""));
            Assert.DoesNotContain("Exception", Log.ToString());
        }

        private static GameSceneController Controller
        {
            // Looked up on every access, so after OnReplay reloads the scene it finds the new
            // controller.
            get { return Object.FindObjectOfType<GameSceneController>(); }
        }
    }
}
