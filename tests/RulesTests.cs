/*
 * Checks GameModel's rules directly, mostly without a scene: the platform type pick, Samurai
 * spacing, ChanceSegment windows and amounts, segment progress, high scores, coins, the save
 * version wipe, the bounce multiplier and the timer format. The tests set static fields such as
 * _gamePlatformsBalance and DistanceTravelled themselves. This relies on tests running one at a
 * time, so they can't race.
 */
using System.Collections.Generic;
using NinjaJump.UI.Game;
using NinjaJump.UI.Game.Platforms;
using NinjaJump.UI.Game.Units.Edison;
using PlayerStandIn;
using UnityEngine;
using Xunit;
using static NinjaJump.Tests.TestSetup;

namespace NinjaJump.Tests
{
    /// <summary>
    /// The rules that a run rests on.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// With every listed chance at 1, the result depends only on the order in which
        /// GetRandomPlatformType checks the kinds.
        /// </summary>
        private static PlatformTypes PickWith(params (PlatformTypes kind, float chance)[] chances)
        {
            GameModel._gamePlatformsBalance = new List<GameSegment> { Segment(chances) };
            return GameModel.GetRandomPlatformType();
        }

        [Fact]
        public void PlatformTypeTakesTheFirstRollOfTheChainAndFallsBackToSimple()
        {
            GameModel.NinjaGameMode = GameMode.Adventure;
            GameModel.Init();

            // The expected results fix the check order: Crumbling before Teleport and TimeBonus,
            // Teleport before TallJumpsPowerUp, Coin before MovingHorizontal and Small, and
            // MovingHorizontal before TimeBonus. With no chances at all, Simple is the fallback.
            Assert.Equal(PlatformTypes.Crumbling, PickWith((PlatformTypes.Crumbling, 1f), (PlatformTypes.Teleport, 1f), (PlatformTypes.TimeBonus, 1f)));
            Assert.Equal(PlatformTypes.Teleport, PickWith((PlatformTypes.Teleport, 1f), (PlatformTypes.TallJumpsPowerUp, 1f)));
            Assert.Equal(PlatformTypes.Coin, PickWith((PlatformTypes.MovingHorizontal, 1f), (PlatformTypes.Small, 1f), (PlatformTypes.Coin, 1f)));
            Assert.Equal(PlatformTypes.TimeBonus, PickWith((PlatformTypes.TimeBonus, 1f)));
            Assert.Equal(PlatformTypes.MovingHorizontal, PickWith((PlatformTypes.TimeBonus, 1f), (PlatformTypes.MovingHorizontal, 1f)));
            Assert.Equal(PlatformTypes.Simple, PickWith());
        }

        [Fact]
        public void SamuraiComeNoCloserThanThirtyMetres()
        {
            GameModel.NinjaGameMode = GameMode.Adventure;
            GameModel.Init();
            GameModel._gamePlatformsBalance = new List<GameSegment> { Segment((PlatformTypes.Samurai, 1f)) };

            // Traced: 20 is under 30, so Simple; 40 gives Samurai; 65 is only 25 past 40, so
            // Simple; 71 is 31 past 40, so Samurai. Because 71 is measured from 40 and not from
            // the call at 65, the spacing counts from the last Samurai handed out.
            GameModel.DistanceTravelled = 20f;
            Assert.Equal(PlatformTypes.Simple, GameModel.GetRandomPlatformType());
            GameModel.DistanceTravelled = 40f;
            Assert.Equal(PlatformTypes.Samurai, GameModel.GetRandomPlatformType());
            GameModel.DistanceTravelled = 65f;
            Assert.Equal(PlatformTypes.Simple, GameModel.GetRandomPlatformType());
            GameModel.DistanceTravelled = 71f;
            Assert.Equal(PlatformTypes.Samurai, GameModel.GetRandomPlatformType());
        }

        [Fact]
        public void ChanceSegmentHoldsFromItsStartToBeforeItsEndAndForItsAmount()
        {
            // The window is 10 up to but not including 20, with an amount of 2. Each read of
            // Chance uses one, so after two reads the segment is inactive even at 15.
            var limited = new ChanceSegment(10, 20, 1f, 2);
            Assert.False(limited.SegmentIsActive(9));
            Assert.True(limited.SegmentIsActive(10));
            Assert.False(limited.SegmentIsActive(20));
            Assert.Equal(1f, limited.Chance);
            Assert.True(limited.SegmentIsActive(15));
            Assert.Equal(1f, limited.Chance);
            Assert.False(limited.SegmentIsActive(15));

            // Without an amount, reading Chance uses nothing up, so the segment stays active after
            // five reads.
            var open = new ChanceSegment(10, 20, 0.5f);
            for (int i = 0; i < 5; i++)
            {
                Assert.Equal(0.5f, open.Chance);
            }
            Assert.True(open.SegmentIsActive(19));
        }

        [Fact]
        public void GameSegmentTakesTheLastActiveSegmentOrNothing()
        {
            // The segments overlap from 50 to 100. At 20.9 only the first applies, giving 0.2. At
            // 60 both apply and the later one in the list wins, giving 0.7. At 150 both windows
            // have ended, so the result is 0, the same as for the null coin list.
            var teleport = new List<ChanceSegment> { new ChanceSegment(0, 100, 0.2f), new ChanceSegment(50, 150, 0.7f) };
            var segment = new GameSegment(teleport, null, null, null, null, null, null, null, null, null, null, null, null);

            // The getters take no argument and read GameModel.DistanceTravelled themselves.
            GameModel.DistanceTravelled = 20.9f;
            Assert.Equal(0.2f, segment.GetTeleportChance());
            GameModel.DistanceTravelled = 60f;
            Assert.Equal(0.7f, segment.GetTeleportChance());
            GameModel.DistanceTravelled = 150f;
            Assert.Equal(0f, segment.GetTeleportChance());
            Assert.Equal(0f, segment.GetCoinsChance());
        }

        [Fact]
        public void SegmentProgressStopsAtTheLastSegment()
        {
            GameModel.NinjaGameMode = GameMode.Adventure;
            GameModel.Init();
            GameModel.DistanceTravelled = 0f;
            GameModel._gamePlatformsBalance = new List<GameSegment> { Segment(), Segment((PlatformTypes.Crumbling, 1f)) };
            // Progress starts at the first, empty segment, so the pick is Simple.
            Assert.Equal(PlatformTypes.Simple, GameModel.GetRandomPlatformType());

            for (int i = 0; i < 5; i++)
            {
                // Calls past the last segment keep using it rather than running off the list.
                GameModel.IncreaseGameSegmentProgress();
                Assert.Equal(PlatformTypes.Crumbling, GameModel.GetRandomPlatformType());
            }
        }

        [Fact]
        public void HighScoresOnlyRiseAndOnlyTheModeOverloadMarksANewBest()
        {
            PlayerPrefs.DeleteAll();
            GameModel.NinjaGameMode = GameMode.Adventure;
            GameModel.GotHighScore = false;

            // The one-argument call writes the current mode's key and keeps only a higher score.
            // It never sets GotHighScore, even for a first record.
            GameModel.TrySetHighScore(100);
            GameModel.TrySetHighScore(50);
            Assert.Equal(100, GameModel.GetHighScore(GameMode.Adventure));
            Assert.Equal(0, GameModel.GetHighScore(GameMode.TimeMode));
            Assert.False(GameModel.GotHighScore);

            // Only the overload taking a mode marks a new best, and only when the score rises: 80
            // sets the flag, 70 does not.
            GameModel.TrySetHighScore(80, GameMode.TimeMode);
            Assert.Equal(80, GameModel.GetHighScore(GameMode.TimeMode));
            Assert.True(GameModel.GotHighScore);
            GameModel.GotHighScore = false;
            GameModel.TrySetHighScore(70, GameMode.TimeMode);
            Assert.Equal(80, GameModel.GetHighScore(GameMode.TimeMode));
            Assert.False(GameModel.GotHighScore);

            // Switching NinjaGameMode makes the one-argument call write the Time Mode key and
            // leave Adventure's 100 alone.
            GameModel.NinjaGameMode = GameMode.TimeMode;
            GameModel.TrySetHighScore(90);
            Assert.Equal(90, GameModel.GetHighScore());
            Assert.Equal(100, GameModel.GetHighScoreAdventure());
        }

        [Fact]
        public void SpendingMoreCoinsThanSavedLeavesNone()
        {
            PlayerPrefs.DeleteAll();
            GameModel.AddCoins(20);
            // 20 minus 50 stops at 0 instead of going negative.
            GameModel.AddCoins(-50);
            Assert.Equal(0, GameModel.GetCoinsAmount());
        }

        [Fact]
        public void AnOlderSaveIsWipedOnceAndThenKept()
        {
            // Start is not used here, so no Version key exists and the first check wipes the 5
            // coins. The second check keeps the 7 coins, so the first check leaves the save marked
            // as current.
            PlayerPrefs.DeleteAll();
            GameModel.AddCoins(5);

            GameModel.CheckVersionDeletePrefs();
            Assert.Equal(0, GameModel.GetCoinsAmount());

            GameModel.AddCoins(7);
            GameModel.CheckVersionDeletePrefs();
            Assert.Equal(7, GameModel.GetCoinsAmount());
        }

        [Fact]
        public void BouncesOnOnePlatformGrowTheJumpUntilItPassesOnePointFour()
        {
            // Repeated bounces on the same platform id multiply the jump by 1.1 each time. Once it
            // passes 1.4 at 1.4641, the next bounce resets it to 1.
            NinjaController ninja = new GameObject("Ninja").AddComponent<NinjaController>();
            var multipliers = new List<float>();
            for (int i = 0; i < 6; i++)
            {
                ninja.PlatformJump("first", false, 100f);
                multipliers.Add(ninja.Model.JumpMultiplier);
            }
            Assert.Equal(new[] { 1f, 1.1f, 1.21f, 1.331f, 1.4641f, 1f }, multipliers, new FloatComparer());
            Assert.Equal(110f, ninja.Model.CollidedPlatformY);

            ninja.PlatformJump("first", false, 100f);
            GameModel.TimeOnPlatform = 5f;
            // A different platform id resets the multiplier and TimeOnPlatform, and the true
            // argument sets SmallLandingSpace.
            ninja.PlatformJump("second", true, 200f);
            Assert.Equal(1f, ninja.Model.JumpMultiplier);
            Assert.Equal(0f, GameModel.TimeOnPlatform);
            Assert.True(ninja.Model.SmallLandingSpace);
        }

        [Fact]
        public void TimerShowsMinutesAndTwoDigitSecondsAndNeverBelowZero()
        {
            // Loads the Game scene without Start, since only GameView's text update is exercised.
            new Player("Game");
            GameView view = Object.FindObjectOfType<GameView>();

            // 125.7 seconds gives 2 minutes and 5 seconds, drops the fraction and pads the seconds
            // to two digits.
            GameModel.TimeModeTimer = 125.7f;
            view.UpdateTimerText();
            Assert.Equal("2:05", view.TimeText.text);

            // A negative timer is shown as 0:00.
            GameModel.TimeModeTimer = -3f;
            view.UpdateTimerText();
            Assert.Equal("0:00", view.TimeText.text);
        }

        private sealed class FloatComparer : IEqualityComparer<float>
        {
            public bool Equals(float a, float b)
            {
                // Repeated multiplying by 1.1 in float misses exact decimals, so values within
                // 0.0001 count as equal.
                return System.Math.Abs(a - b) < 0.0001f;
            }

            public int GetHashCode(float value)
            {
                // A constant hash keeps values that compare equal on one hash. Tolerance-based
                // equality can't be hashed by value.
                return 0;
            }
        }
    }
}
