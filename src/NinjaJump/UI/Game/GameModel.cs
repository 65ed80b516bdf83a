/*
 * Holds the whole state of a run in static fields, builds per-mode tables of platform odds, picks
 * random platform types from them, and stores long-lived settings and scores in Unity's
 * PlayerPrefs. NinjaGameMode must be set before Init, because Init reads the matching high score
 * into OldScore and then builds one of two GameSegment tables. It builds each table by calling
 * NewGameSegment, filling the chance lists, then calling CloseGameSegment. During play,
 * GetRandomPlatformType draws from the segment at _currentGameSegment, and
 * IncreaseGameSegmentProgress moves that index forward. The world-progress properties combine
 * DistanceTravelled with BackgroundDistances and TargetBackground, so those three values must stay
 * consistent with each other.
 */
using System.Collections.Generic;
using SyroLio.Core;
using NinjaJump.UI.Game.Platforms;
using NinjaJump.UI.Game.Units.Edison;
using UnityEngine;

namespace NinjaJump.UI.Game
{
    /// <summary>
    /// Nearly everything is static and shared by every instance and by any code that reads
    /// GameModel directly; Edison is the only per-instance field.
    /// </summary>
    public sealed class GameModel : Observable
    {
        #region Static declarations

        /// <summary>
        /// These are ascending distance boundaries, where each consecutive pair bounds one world.
        /// Init replaces these startup values with { 0, 4000, 10000 } in both modes.
        /// </summary>
        public static int[] BackgroundDistances = new[] { 0, 100, 300 };
		/// <summary>
		/// This is used as the upper index into BackgroundDistances, with TargetBackground - 1 as
		/// the lower index. It must stay between 1 and Length - 1, or the progress properties throw
		/// IndexOutOfRangeException.
		/// </summary>
		public static int TargetBackground = 1;
        /// <summary>
        /// GetRandomPlatformType compares this against LastSamuraiHeight, and the progress
        /// properties subtract world boundaries from it. Nothing in this class advances it; Init
        /// only resets it to 0.
        /// </summary>
        public static float DistanceTravelled = 0;
        public static float DistanceTravelledOld = 0;
        public static float MinPlatformY = 0;
        /// <summary>
        /// Besides its own use, Init passes this as the 500 boundary in the first segment blocks of
        /// both modes. Changing it moves those bounds too.
        /// </summary>
        public const int UserResultsIncrement = 500;
		/// <summary>
		/// Init overwrites this with 3.5 on every run, so 3.3 only holds before the first Init.
		/// </summary>
		public static float StartTimer = 3.3f;
        public const bool DebugEnabled = false;
		
        /// <summary>
        /// This is the index into _gamePlatformsBalance for the segment now used for odds. Init
        /// resets it to 0, and only IncreaseGameSegmentProgress raises it.
        /// </summary>
        static int _currentGameSegment = 0;
		
		static int MinTeleportHeight = 100;
		static int MinTallJumpsPowerUpHeight = 200;
		static int MinShadowPowerUpHeight = 300;
		static int MinSamuraiHeight = 500;
		static int MinCrumblingHeight = 500;
		static int MinCoinsHeight = 50;
		static int MinSimpleSmallHeight = 50;
		static int MinSmallHeight = 50;
		static int MinYellowLightHeight = 50;
		
		static float MinTeleportChance = 0.2f;
		static float MinTallJumpsPowerUpChance = 0.2f;
		static float MinShadowPowerUpChance = 0.2f;
		static float MinSamuraiChance = 0.7f;
		static float MinCrumblingChance = 0.8f;
		static float MinCoinsChance = 0.5f;
		static float NormalChance = 0.8f;
		static float SimpleSmallChance = 0.5f;
		static float SmallChance = 0.5f;
		static float YellowLightChance = 0.5f;
		static float SpecialPlatformChance = 0.5f;
		
		/// <summary>
		/// Init and the no-argument score methods read this, so it must be set before Init.
		/// Otherwise OldScore and the platform table belong to the previous mode.
		/// </summary>
		public static GameMode NinjaGameMode = GameMode.Adventure;

		/// <summary>
		/// Init sets this to 60 at the start of every run, whatever the mode.
		/// </summary>
		public static float TimeModeTimer = 0;

		public static float TimeBonus = 10f;
		
		public NinjaModel Edison;
		
		//list with all platforms the game have used as balance reference
		public static List<GameSegment> _gamePlatformsBalance;
		
		/// <summary>
		/// Init gives each run a fresh empty list; nothing in this class adds to it.
		/// </summary>
		public static List<BasePlatform> Platforms;
		
		//chance segments
		private static List<ChanceSegment> _teleportChanceSegments;
		/// <summary>
		/// These thirteen lists are scratch buffers for the segment being built. NewGameSegment
		/// replaces all of them, and CloseGameSegment hands the current set to a new GameSegment.
		/// Only Init fills them, and only between those two calls.
		/// </summary>
		private static List<ChanceSegment> _tallJumpsPowerUpChanceSegments;
		private static List<ChanceSegment> _shadowPowerUpChanceSegments;
		private static List<ChanceSegment> _samuraiChanceSegments;
		private static List<ChanceSegment> _crumblingChanceSegments;
		private static List<ChanceSegment> _coinsChanceSegments;
		private static List<ChanceSegment> _simpleSmallChanceSegments;
		private static List<ChanceSegment> _smallChanceSegments;
		private static List<ChanceSegment> _yellowLightChanceSegments;
		private static List<ChanceSegment> _normalChanceSegments;
		private static List<ChanceSegment> _specialPlatformsChanceSegments;
		private static List<ChanceSegment> _horizontalMovingChanceSegments;
		private static List<ChanceSegment> _timeBonusChanceSegments;
		
		public static int CollectedCoins = 0;
		
		public static float TimeAlive = 0f;
		
		/// <summary>
		/// This stores the DistanceTravelled value at which the last Samurai platform was chosen.
		/// Init resets it to 0, so the first samurai can appear once DistanceTravelled exceeds 30.
		/// </summary>
		public static float LastSamuraiHeight = 0f;
		public static int SamuraisFooled = 0;
		
		public static bool CollectedAnObject = false;
		
		public static float FrogJumpDistanceTravelled = 0f;
		public static float TeleportDistanceTravelled = 0f;
		
		public static float TimeOnPlatform = 0f;
		
        /// <summary>
        /// This moves to the next balance segment but clamps at the last index, so extra calls keep
        /// using the final table. With the 21 segments Init builds in either mode, the index stops
        /// at 20. It needs Init to have run first, because it reads _gamePlatformsBalance.Count.
        /// </summary>
        public static void IncreaseGameSegmentProgress()
        {
			_currentGameSegment++;
            if (_currentGameSegment > _gamePlatformsBalance.Count - 1)
            {
                _currentGameSegment = _gamePlatformsBalance.Count - 1;
            }
		}

		/// <summary>
		/// This makes a series of independent rolls with UnityEngine.Random.value, which returns a
		/// value in [0, 1], against the current segment's odds. Each test "value &gt; 1 - c" passes
		/// with a probability of about c. When c = 0 the test can never pass, because value never
		/// exceeds 1. When c = 1 it fails only when the roll is exactly 0.
		/// </summary>
		public static PlatformTypes GetRandomPlatformType()
		{
			// This is the fallback result when no roll below succeeds.
			PlatformTypes type = PlatformTypes.Simple;
			
			// This roll stands on its own, outside the chain below. If any branch of the chain
			// then succeeds, it overwrites TimeBonus, so TimeBonus survives only when the whole
			// chain fails.
			if (Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetTimeBonusChance())
			{
				type = PlatformTypes.TimeBonus;
			}
			
			// This is an else-if chain, so its order sets the priority and each later type is
			// tried only if every earlier roll failed. For example, with a crumbling chance of 0.5
			// and a teleport chance of 0.2, Teleport comes out about (1 - 0.5) × 0.2 = 0.1 of the
			// time.
			if (Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetCrumblingChance())
			{
				type = PlatformTypes.Crumbling;
			}
			else if (Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetTeleportChance())
			{
				type = PlatformTypes.Teleport;
			}
			else if (Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetTallJumpsChance())
			{
				type = PlatformTypes.TallJumpsPowerUp;
			}
			else if (Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetShadowPowerUpChance())
			{
				type = PlatformTypes.ShadowPowerUp;
			}
			else if (Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetSamuraiChance()
			         && LastSamuraiHeight < (DistanceTravelled - 30f))
			{
				// The samurai roll must pass, and the previous samurai must sit more than 30 units
				// lower. With LastSamuraiHeight at 1000, samurai are blocked until
				// DistanceTravelled exceeds 1030; a blocked roll falls through to the coin check.
				type = PlatformTypes.Samurai;
				// Recording the height here enforces the 30-unit spacing for the next samurai.
				LastSamuraiHeight = DistanceTravelled;
			}
			else if(Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetCoinsChance())
			{
				type = PlatformTypes.Coin;
			}
			else if(Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetSmallChance())
			{
				type = PlatformTypes.Small;
			}
			else if(Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetYellowChance())
			{
				type = PlatformTypes.YellowLight;
			}
			else if(Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetSimpleSmallChance())
			{
				type = PlatformTypes.SimpleSmall;
			}
			else if (Random.value > 1f - _gamePlatformsBalance[_currentGameSegment].GetHorizontalMovingChance())
			{
				type = PlatformTypes.MovingHorizontal;
			}
			
			return type;
		}
		
		/// <summary>
		/// This resets every per-run static and rebuilds the balance table for the current
		/// NinjaGameMode. If the mode matches neither branch below, _gamePlatformsBalance stays
		/// empty.
		/// </summary>
		public static void Init()
        {
            // This is read before anything else is reset, so OldScore holds the best stored score
            // from before this run, for the mode now selected.
            OldScore = GetHighScore();
            CollectedCoins = 0;
            MinPlatformY = 0;
            DistanceTravelled = 0;
            DistanceTravelledOld = 0;
            TargetBackground = 1;
            StartTimer = 3.5f;
            // This restarts at the first segment, which matches the table rebuilt below.
            _currentGameSegment = 0;
            Platforms = new List<BasePlatform>();
            SamuraisFooled = 0;
            FrogJumpDistanceTravelled = 0;
            TeleportDistanceTravelled = 0;
			TimeOnPlatform = 0;
			// This must exist before the first CloseGameSegment call, which adds to it. Creating
			// it fresh drops the previous run's segments.
			_gamePlatformsBalance = new List<GameSegment>();
			
			CollectedAnObject = false;
			
			TimeModeTimer = 60;
			
			TimeAlive = 0;
			
			LastSamuraiHeight = 0;
			
			// This clears the flag that the two-argument TrySetHighScore sets, so it reports only
			// this run.
			GotHighScore = false;
			
			// The Adventure table is 21 blocks. Block n's entries use first and second values
			// within a band starting at 500 × n: block 0 runs up to 500, block 1 from 500 to 1000,
			// and so on. The last block starts at 10000 and runs to 10000000. No block adds
			// time-bonus entries.
			if(NinjaGameMode == GameMode.Adventure)
			{
				// Both modes set the same boundaries, so TargetBackground indexes the same worlds
				// whichever mode is played.
				BackgroundDistances = new[] { 0, 4000, 10000 };

				// Each NewGameSegment / Add… / CloseGameSegment group becomes one GameSegment. Any
				// Add made after a Close but before the next New would go into lists already
				// handed to the previous segment.
				NewGameSegment();
				// The arguments are passed as they stand to ChanceSegment; their meaning lies in
				// that type.
				_normalChanceSegments.Add(new ChanceSegment(100, UserResultsIncrement, 0.5f));
				_yellowLightChanceSegments.Add(new ChanceSegment(300, UserResultsIncrement, 0.2f));
				_coinsChanceSegments.Add(new ChanceSegment(5, UserResultsIncrement, 0.15f));
				CloseGameSegment();
				
				NewGameSegment();
				_normalChanceSegments.Add(new ChanceSegment(UserResultsIncrement, 1000, 0.5f));
				_yellowLightChanceSegments.Add(new ChanceSegment(UserResultsIncrement, 950, 0.25f));
				_coinsChanceSegments.Add(new ChanceSegment(UserResultsIncrement, 1000, 0.2f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(600, 750, 1f, 1));
				CloseGameSegment();
				
				NewGameSegment();
				_normalChanceSegments.Add(new ChanceSegment(1000, 1500, 0.4f));
				_samuraiChanceSegments.Add(new ChanceSegment(1000, 1250, 1f, 2));
				_coinsChanceSegments.Add(new ChanceSegment(1250, 1500, 0.25f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(1350, 1450, 1f, 1));
				_yellowLightChanceSegments.Add(new ChanceSegment(1250, 1500, 0.3f));
				CloseGameSegment();
				
				NewGameSegment();
				_normalChanceSegments.Add(new ChanceSegment(1500, 1700, 0.5f));
				_samuraiChanceSegments.Add(new ChanceSegment(1700, 2000, 1f, 3));
				_coinsChanceSegments.Add(new ChanceSegment(1500, 2000, 0.25f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(1650, 1800, 1f, 2));
				CloseGameSegment();

				NewGameSegment();
				_simpleSmallChanceSegments.Add(new ChanceSegment(2150, 2500, 0.3f));
				_yellowLightChanceSegments.Add(new ChanceSegment(2000, 2250, 0.4f));
				_coinsChanceSegments.Add(new ChanceSegment(2000, 2500, 0.3f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(2050, 2200, 1f, 1));
				_samuraiChanceSegments.Add(new ChanceSegment(2150, 2400, 1f, 5));
				CloseGameSegment();
				
				NewGameSegment();
				_normalChanceSegments.Add(new ChanceSegment(2500, 3000, 0.7f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(2550, 2900, 0.2f));
				_yellowLightChanceSegments.Add(new ChanceSegment(2500, 3000, 0.1f));
				_coinsChanceSegments.Add(new ChanceSegment(2500, 3000, 0.35f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(2600, 3000, 1f, 2));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(2650, 2850, 1f, 2));
				_samuraiChanceSegments.Add(new ChanceSegment(2550, 2800, 1f, 5));
				CloseGameSegment();
				
				NewGameSegment();
				_simpleSmallChanceSegments.Add(new ChanceSegment(3000, 3500, 0.5f));
				_yellowLightChanceSegments.Add(new ChanceSegment(3000, 3200, 0.2f));
				_coinsChanceSegments.Add(new ChanceSegment(3000, 3500, 0.35f));
				_teleportChanceSegments.Add(new ChanceSegment(3000, 3200, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(3100, 3300, 0.25f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(3200, 3500, 1f, 10));
				CloseGameSegment();

				NewGameSegment();
				_normalChanceSegments.Add(new ChanceSegment(3500, 4000, 0.4f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(3500, 4000, 0.6f));
				_yellowLightChanceSegments.Add(new ChanceSegment(3500, 3750, 0.3f));
				_coinsChanceSegments.Add(new ChanceSegment(3550, 3900, 0.35f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(3500, 4000, 0.05f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(3500, 4000, 0.1f));
				_teleportChanceSegments.Add(new ChanceSegment(3500, 4000, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(3500, 4000, 0.4f));
				CloseGameSegment();

				NewGameSegment();
				_simpleSmallChanceSegments.Add(new ChanceSegment(4000, 4500, 0.6f));
				_normalChanceSegments.Add(new ChanceSegment(4000, 4500, 0.4f));
				_coinsChanceSegments.Add(new ChanceSegment(4050, 4500, 0.4f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(4000, 4400, 0.05f));
				_teleportChanceSegments.Add(new ChanceSegment(4200, 4300, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(4250, 4350, 0.3f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(4000, 4500, 1f, 12));
				CloseGameSegment();

				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(4500, 5000, 0.2f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(4500, 5000, 0.4f));
				_smallChanceSegments.Add(new ChanceSegment(4650, 5000, 0.3f));
				_coinsChanceSegments.Add(new ChanceSegment(4500, 5000, 0.3f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(4550, 4650, 0.2f));
				_samuraiChanceSegments.Add(new ChanceSegment(4500, 4650, 0.3f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(4500, 5000, 1f, 14));
				CloseGameSegment();

				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(5000, 5500, 0.35f));
				_yellowLightChanceSegments.Add(new ChanceSegment(5000, 5500, 0.4f));
				_smallChanceSegments.Add(new ChanceSegment(5000, 5500, 0.3f));
				_coinsChanceSegments.Add(new ChanceSegment(5000, 5500, 0.25f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(5200, 5400, 0.1f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(5150, 5350, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(5100, 5450, 0.3f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(5000, 5500, 1f, 20));
				CloseGameSegment();

				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(5500, 6000, 0.5f));
				_smallChanceSegments.Add(new ChanceSegment(5500, 6000, 0.3f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(5500, 6000, 0.6f));
				_coinsChanceSegments.Add(new ChanceSegment(5500, 6000, 0.4f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(5500, 6000, 0.1f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(5500, 6000, 0.1f));
				_teleportChanceSegments.Add(new ChanceSegment(5500, 6000, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(5500, 6000, 0.1f));
				CloseGameSegment();

				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(6000, 6500, 0.6f));
				_smallChanceSegments.Add(new ChanceSegment(6000, 6500, 0.5f));
				_yellowLightChanceSegments.Add(new ChanceSegment(6000, 6500, 0.1f));
				_coinsChanceSegments.Add(new ChanceSegment(6000, 6500, 0.5f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(6000, 6500, 0.15f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(6000, 6500, 0.15f));
				_teleportChanceSegments.Add(new ChanceSegment(6000, 6500, 0.15f));
				_samuraiChanceSegments.Add(new ChanceSegment(6000, 6500, 0.2f));
				CloseGameSegment();

				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(6500, 7000, 0.25f));
				_normalChanceSegments.Add(new ChanceSegment(6500, 7000, 0.3f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(6500, 7000, 0.4f));
				_coinsChanceSegments.Add(new ChanceSegment(6500, 7000, 0.4f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(6500, 7000, 0.1f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(6500, 7000, 0.15f));
				_teleportChanceSegments.Add(new ChanceSegment(6500, 7000, 0.15f));
				_samuraiChanceSegments.Add(new ChanceSegment(6500, 7000, 0.1f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(6500, 7000, 0.4f));
				CloseGameSegment();

				NewGameSegment();
				_smallChanceSegments.Add(new ChanceSegment(7000, 7500, 0.6f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(7000, 7500, 0.5f));
				_crumblingChanceSegments.Add(new ChanceSegment(7000, 7500, 0.25f));
				_coinsChanceSegments.Add(new ChanceSegment(7000, 7500, 0.4f));
				_yellowLightChanceSegments.Add(new ChanceSegment(7000, 7500, 0.15f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(7000, 7500, 0.1f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(7000, 7500, 0.15f));
				_teleportChanceSegments.Add(new ChanceSegment(7000, 7500, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(7100, 7400, 0.3f));
				CloseGameSegment();

				NewGameSegment();
				_smallChanceSegments.Add(new ChanceSegment(7500, 8000, 0.6f));
				_yellowLightChanceSegments.Add(new ChanceSegment(7500, 8000, 0.1f));
				_coinsChanceSegments.Add(new ChanceSegment(7500, 8000, 0.2f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(7500, 8000, 0.15f));
				_samuraiChanceSegments.Add(new ChanceSegment(7500, 8000, 0.4f));
				CloseGameSegment();

				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(8100, 8400, 0.8f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(8000, 8500, 0.4f));
				_coinsChanceSegments.Add(new ChanceSegment(8000, 8500, 0.4f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(8000, 8500, 0.15f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(8000, 8500, 0.15f));
				_teleportChanceSegments.Add(new ChanceSegment(8000, 8500, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(8100, 8400, 0.5f));
				CloseGameSegment();

				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(8500, 9000, 0.9f));
				_smallChanceSegments.Add(new ChanceSegment(8500, 9000, 0.9f));
				_coinsChanceSegments.Add(new ChanceSegment(8600, 8900, 0.35f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(8600, 9000, 0.2f));
				_samuraiChanceSegments.Add(new ChanceSegment(8500, 8700, 0.5f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(8500, 9000, 1f, 15));
				CloseGameSegment();
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(9250, 9500, 0.5f));
				_normalChanceSegments.Add(new ChanceSegment(9000, 9250, 0.5f));
				_smallChanceSegments.Add(new ChanceSegment(9000, 9500, 0.9f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(9000, 9250, 0.4f));
				_coinsChanceSegments.Add(new ChanceSegment(9000, 9500, 0.6f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(9000, 9500, 0.2f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(9000, 9500, 0.2f));
				_teleportChanceSegments.Add(new ChanceSegment(9000, 9500, 0.2f));
				_samuraiChanceSegments.Add(new ChanceSegment(9000, 9500, 0.6f));
				CloseGameSegment();
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(9500, 10000, 0.9f));
				_smallChanceSegments.Add(new ChanceSegment(9500, 10000, 0.9f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(9500, 10000, 0.1f));
				_yellowLightChanceSegments.Add(new ChanceSegment(9500, 10000, 0.1f));
				_coinsChanceSegments.Add(new ChanceSegment(9500, 10000, 0.7f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(9500, 10000, 0.15f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(9500, 10000, 0.2f));
				_teleportChanceSegments.Add(new ChanceSegment(9500, 10000, 0.2f));
				_samuraiChanceSegments.Add(new ChanceSegment(9500, 10000, 0.8f));
				CloseGameSegment();
				
				// This last block becomes the final index, the one IncreaseGameSegmentProgress
				// clamps to. Its open-ended upper value of 10000000 keeps its entries covering
				// every later distance.
				NewGameSegment();
				_simpleSmallChanceSegments.Add(new ChanceSegment(10000, 10000000, 0.02f));
				_yellowLightChanceSegments.Add(new ChanceSegment(10000, 10000000, 0.01f));
				_smallChanceSegments.Add(new ChanceSegment(10500, 10000000, 0.6f));
				_crumblingChanceSegments.Add(new ChanceSegment(11000, 10000000, 0.5f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(10000, 10000000, 0.5f));
				_coinsChanceSegments.Add(new ChanceSegment(10000, 10000000, 0.8f));
				_tallJumpsPowerUpChanceSegments.Add(new ChanceSegment(10000, 10000000, 0.1f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(10000, 10000000, 0.1f));
				_teleportChanceSegments.Add(new ChanceSegment(10000, 10000000, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(10500, 10000000, 0.7f));
				CloseGameSegment();
			}
			else if(NinjaGameMode == GameMode.TimeMode)
			{
				// The TimeMode table also has 21 blocks in the same 500-wide bands. It is the only
				// table that fills the time-bonus lists, which feed the independent TimeBonus roll
				// in GetRandomPlatformType.
				BackgroundDistances = new[] { 0, 4000, 10000 };

				NewGameSegment();
				_normalChanceSegments.Add(new ChanceSegment(100, UserResultsIncrement, 0.5f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(0x32, UserResultsIncrement, 0.5f));
				_timeBonusChanceSegments.Add(new ChanceSegment(0x64, 200, 1f, 1));
				_timeBonusChanceSegments.Add(new ChanceSegment(300, 400, 1f, 1));
				_timeBonusChanceSegments.Add(new ChanceSegment(400, UserResultsIncrement, 1f, 1));
				CloseGameSegment();

				NewGameSegment();
				_simpleSmallChanceSegments.Add(new ChanceSegment(550, 1000, 0.3f));
				_yellowLightChanceSegments.Add(new ChanceSegment(UserResultsIncrement, 950, 1f, 4));
				_timeBonusChanceSegments.Add(new ChanceSegment(UserResultsIncrement, 650, 1f, 1));
				_timeBonusChanceSegments.Add(new ChanceSegment(700, 900, 1f, 1));
				_timeBonusChanceSegments.Add(new ChanceSegment(900, 1000, 1f, 1));
				CloseGameSegment();
				
				NewGameSegment();
				_simpleSmallChanceSegments.Add(new ChanceSegment(1150, 1500, 0.7f));
				_samuraiChanceSegments.Add(new ChanceSegment(1250, 1450, 1f, 2));
				_timeBonusChanceSegments.Add(new ChanceSegment(1200, 1300, 1f, 1));
				_timeBonusChanceSegments.Add(new ChanceSegment(1400, 1500, 1f, 1));
				_timeBonusChanceSegments.Add(new ChanceSegment(1000, 1100, 1f, 1));
				CloseGameSegment();
				
				NewGameSegment();
				_samuraiChanceSegments.Add(new ChanceSegment(1700, 2000, 1f, 3));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(1500, 2000, 0.4f));
				_timeBonusChanceSegments.Add(new ChanceSegment(1500, 1800, 1f, 3));
				CloseGameSegment();

				NewGameSegment();
				_simpleSmallChanceSegments.Add(new ChanceSegment(2150, 2500, 0.4f));
				_yellowLightChanceSegments.Add(new ChanceSegment(2000, 2150, 0.1f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(2050, 2200, 1f, 1));
				_samuraiChanceSegments.Add(new ChanceSegment(2250, 2350, 1f, 4));
				_timeBonusChanceSegments.Add(new ChanceSegment(2150, 2250, 1f, 1));
				_timeBonusChanceSegments.Add(new ChanceSegment(2400, 2500, 1f, 1));
				CloseGameSegment();
				
				NewGameSegment();
				_simpleSmallChanceSegments.Add(new ChanceSegment(2550, 2900, 0.2f));
				_smallChanceSegments.Add(new ChanceSegment(2500, 3000, 0.4f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(2650, 2850, 1f, 2));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(2500, 3000, 0.3f));
				_samuraiChanceSegments.Add(new ChanceSegment(2550, 2800, 1f, 3));
				_timeBonusChanceSegments.Add(new ChanceSegment(2550, 2650, 1f, 5));
				CloseGameSegment();
				
				NewGameSegment();
				_smallChanceSegments.Add(new ChanceSegment(3000, 3500, 0.2f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(3150, 3450, 0.3f));
				_coinsChanceSegments.Add(new ChanceSegment(3000, 3500, 1, 75));
				_timeBonusChanceSegments.Add(new ChanceSegment(3200, 3250, 1f, 3));
				CloseGameSegment();			
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(3500, 4000, 0.4f));
				_smallChanceSegments.Add(new ChanceSegment(3500, 4000, 0.6f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(3650, 3950, 0.1f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(3500, 4000, 0.8f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(3500, 4000, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(3500, 4000, 0.4f));
				_timeBonusChanceSegments.Add(new ChanceSegment(3700, 3750, 1f, 3));
				CloseGameSegment();
				
				NewGameSegment();
				_smallChanceSegments.Add(new ChanceSegment(4000, 4100, 0.7f));
				_smallChanceSegments.Add(new ChanceSegment(4300, 4400, 0.6f));
				_crumblingChanceSegments.Add(new ChanceSegment(4000, 4500, 0.6f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(4000, 4500, 0.8f));
				_timeBonusChanceSegments.Add(new ChanceSegment(4000, 4250, 1f, 3));
				_timeBonusChanceSegments.Add(new ChanceSegment(4400, 4500, 1f, 2));
				CloseGameSegment();
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(4500, 5000, 0.2f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(4500, 5000, 0.4f));
				_smallChanceSegments.Add(new ChanceSegment(4650, 5000, 0.3f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(4500, 4650, 0.2f));
				_samuraiChanceSegments.Add(new ChanceSegment(4500, 4650, 0.3f));
				_samuraiChanceSegments.Add(new ChanceSegment(4900, 5000, 0.3f));
				_timeBonusChanceSegments.Add(new ChanceSegment(4500, 4750, 1f, 3));
				CloseGameSegment();
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(5000, 5500, 0.1f));
				_yellowLightChanceSegments.Add(new ChanceSegment(5000, 5500, 0.4f));
				_smallChanceSegments.Add(new ChanceSegment(5000, 5500, 0.2f));
				_coinsChanceSegments.Add(new ChanceSegment(5050, 5500, 1f, 100));
				_timeBonusChanceSegments.Add(new ChanceSegment(5000, 5050, 1f, 3));
				CloseGameSegment();
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(5500, 6000, 0.4f));
				_smallChanceSegments.Add(new ChanceSegment(5500, 6000, 0.3f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(5500, 6000, 0.6f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(5500, 6000, 0.4f));
				_samuraiChanceSegments.Add(new ChanceSegment(5500, 6000, 0.2f));
				_timeBonusChanceSegments.Add(new ChanceSegment(5700, 5900, 1f, 4));
				CloseGameSegment();
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(6200, 6500, 0.3f));
				_smallChanceSegments.Add(new ChanceSegment(6000, 6500, 0.6f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(6000, 6250, 0.4f));
				_timeBonusChanceSegments.Add(new ChanceSegment(6000, 6450, 1f, 4));
				CloseGameSegment();
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(6500, 7000, 0.25f));
				_normalChanceSegments.Add(new ChanceSegment(6500, 7000, 0.1f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(6500, 7000, 0.4f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(6500, 7000, 0.15f));
				_samuraiChanceSegments.Add(new ChanceSegment(6500, 7000, 0.3f));
				_timeBonusChanceSegments.Add(new ChanceSegment(6500, 6850, 1f, 4));
				CloseGameSegment();
				
				NewGameSegment();
				_smallChanceSegments.Add(new ChanceSegment(7000, 7500, 0.6f));
				_crumblingChanceSegments.Add(new ChanceSegment(7000, 7500, 0.5f));
				_yellowLightChanceSegments.Add(new ChanceSegment(7400, 7500, 0.4f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(7000, 7500, 1f, 2));
				_samuraiChanceSegments.Add(new ChanceSegment(7100, 7400, 0.3f));
				_timeBonusChanceSegments.Add(new ChanceSegment(7000, 7500, 1f, 6));
				CloseGameSegment();
				
				NewGameSegment();
				_smallChanceSegments.Add(new ChanceSegment(7500, 8000, 0.1f));
				_yellowLightChanceSegments.Add(new ChanceSegment(7500, 8000, 0.3f));
				_coinsChanceSegments.Add(new ChanceSegment(7550, 8000, 1f, 125));
				_timeBonusChanceSegments.Add(new ChanceSegment(7500, 7550, 1f, 3));
				CloseGameSegment();
				
				NewGameSegment();
				_simpleSmallChanceSegments.Add(new ChanceSegment(8000, 8500, 0.4f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(8000, 8500, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(8100, 8400, 0.3f));
				_timeBonusChanceSegments.Add(new ChanceSegment(8000, 8500, 1f, 5));
				CloseGameSegment();
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(8650, 9000, 0.9f));
				_smallChanceSegments.Add(new ChanceSegment(8500, 9000, 0.9f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(8500, 8750, 0.9f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(8600, 9000, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(8500, 8700, 0.2f));
				_timeBonusChanceSegments.Add(new ChanceSegment(8700, 8900, 1f, 4));
				CloseGameSegment();
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(9250, 9500, 0.5f));
				_smallChanceSegments.Add(new ChanceSegment(9000, 9500, 0.9f));
				_simpleSmallChanceSegments.Add(new ChanceSegment(9000, 9250, 0.2f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(9000, 9500, 0.1f));
				_samuraiChanceSegments.Add(new ChanceSegment(9000, 9500, 0.6f));
				_timeBonusChanceSegments.Add(new ChanceSegment(9000, 9500, 1f, 7));
				CloseGameSegment();
				
				NewGameSegment();
				_crumblingChanceSegments.Add(new ChanceSegment(9500, 10000, 0.9f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(9500, 10000, 0.5f));
				_yellowLightChanceSegments.Add(new ChanceSegment(9500, 10000, 0.1f));
				_coinsChanceSegments.Add(new ChanceSegment(9600, 10000, 1f, 150));
				_samuraiChanceSegments.Add(new ChanceSegment(9500, 10000, 0.8f));
				_timeBonusChanceSegments.Add(new ChanceSegment(9500, 9600, 1f, 5));
				CloseGameSegment();
				
				// This final block for TimeMode is where IncreaseGameSegmentProgress stops. Its
				// entries use open-ended upper values of 10000000.
				NewGameSegment();
				_smallChanceSegments.Add(new ChanceSegment(11500, 10000000, 0.6f));
				_crumblingChanceSegments.Add(new ChanceSegment(12000, 10000000, 0.5f));
				_horizontalMovingChanceSegments.Add(new ChanceSegment(10500, 10000000, 0.5f));
				_coinsChanceSegments.Add(new ChanceSegment(10000, 10000000, 0.8f));
				_shadowPowerUpChanceSegments.Add(new ChanceSegment(10000, 10000000, 0.15f));
				_timeBonusChanceSegments.Add(new ChanceSegment(10000, 10000000, 0.3f));
				_samuraiChanceSegments.Add(new ChanceSegment(10500, 10000000, 0.5f));
				CloseGameSegment();
			}
		}
		
		/// <summary>
		/// This starts a new segment by giving every scratch list a new instance instead of
		/// clearing the old one. Lists already passed to earlier GameSegments are therefore never
		/// emptied or appended to. It also resets lists Init never fills, such as
		/// _specialPlatformsChanceSegments, so each segment gets an empty list for them.
		/// </summary>
		private static void NewGameSegment()
		{
			_teleportChanceSegments = new List<ChanceSegment>();
			_tallJumpsPowerUpChanceSegments = new List<ChanceSegment>();
			_shadowPowerUpChanceSegments = new List<ChanceSegment>();
			_samuraiChanceSegments = new List<ChanceSegment>();
			_crumblingChanceSegments = new List<ChanceSegment>();
			_coinsChanceSegments = new List<ChanceSegment>();
			_simpleSmallChanceSegments = new List<ChanceSegment>();
			_smallChanceSegments = new List<ChanceSegment>();
			_yellowLightChanceSegments = new List<ChanceSegment>();
			_normalChanceSegments = new List<ChanceSegment>();
			_specialPlatformsChanceSegments = new List<ChanceSegment>();
			_horizontalMovingChanceSegments = new List<ChanceSegment>();
			_timeBonusChanceSegments = new List<ChanceSegment>();
		}
		
		/// <summary>
		/// This wraps the current scratch lists in a GameSegment and appends it to
		/// _gamePlatformsBalance. It must follow the Adds of its block and come before the next
		/// NewGameSegment.
		/// </summary>
		private static void CloseGameSegment()
		{
			// All thirteen parameters share one type, so the compiler cannot catch a swapped
			// position. This order, with samurai tenth after normal, must match the GameSegment
			// constructor exactly, or one platform type's odds would be read as another's.
			_gamePlatformsBalance.Add(new GameSegment(_teleportChanceSegments,
			                                          _tallJumpsPowerUpChanceSegments,
			                                          _shadowPowerUpChanceSegments,
			                                          _crumblingChanceSegments,
			                                          _coinsChanceSegments,
			                                          _simpleSmallChanceSegments,
			                                          _smallChanceSegments,
			                                          _yellowLightChanceSegments,
			                                          _normalChanceSegments,
			                                          _samuraiChanceSegments,
			                                          _specialPlatformsChanceSegments,
			                                          _horizontalMovingChanceSegments,
			                                          _timeBonusChanceSegments));
		}

        /// <summary>
        /// This is the width of the current world. With the boundaries { 0, 4000, 10000 }, it gives
        /// 4000 - 0 = 4000 when TargetBackground is 1, and 10000 - 4000 = 6000 when it is 2.
        /// </summary>
        public static int FullWorldDistance
		{
            get
            {
                return BackgroundDistances[TargetBackground] - BackgroundDistances[TargetBackground - 1];
            }
        }

        /// <summary>
        /// This is the distance travelled inside the current world. At DistanceTravelled 7000 with
        /// TargetBackground 2, it gives 7000 - 4000 = 3000.
        /// </summary>
        public static float PlayerWorldDistanceTravelled
        {
            get
            {
                return DistanceTravelled - BackgroundDistances[TargetBackground - 1];
            }
        }

        /// <summary>
        /// Dividing a float by the int width gives float division. For example, 3000 / 6000 = 0.5.
        /// The result is above 1 once DistanceTravelled passes the upper boundary before
        /// TargetBackground moves up. Two equal boundaries make the width 0 and give Infinity or
        /// NaN instead of an exception.
        /// </summary>
        public static float PlayerWorldProgressPercent
        {
            get
            {
                return (PlayerWorldDistanceTravelled / FullWorldDistance);
            }
        }  

        #endregion

        #region Player prefs

        /// <summary>
        /// These strings are the stored PlayerPrefs keys, and the key value, not the constant's
        /// name, is what gets saved. SOUND_EFFECTS_VOLUME stores under "AUDIO_VOLUME". Editing any
        /// string orphans values already saved under the old key.
        /// </summary>
        const string HIGH_SCORE_ADVENTURE = "HIGH_SCORE_ADVENTURE";
        const string HIGH_SCORE_TIMEMODE = "HIGH_SCORE_TIMEMODE";
        const string MUSIC_VOLUME = "MUSIC_VOLUME";
        const string SOUND_EFFECTS_VOLUME = "AUDIO_VOLUME";
        const string COSTUME_PURCHASED = "COSTUME_PURCHASED";
        const string COSTUME_SELECTED = "COSTUME_SELECTED";
        const string COINS = "COINS";
        const string SAMURAI_DEATHS = "SAMURAI_DEATHS";
        const string CONTROLS_ACCEL = "CONTROLS_ACCEL";

        /// <summary>
        /// This always reads the Adventure score, whatever NinjaGameMode is, and returns 0 when
        /// nothing has been stored.
        /// </summary>
        public static int GetHighScoreAdventure()
        {
            return PlayerPrefs.GetInt(HIGH_SCORE_ADVENTURE, 0);
        }

		/// <summary>
		/// Any mode other than Adventure reads the time-mode key.
		/// </summary>
		public static int GetHighScore()
		{
			if(NinjaGameMode == GameMode.Adventure)
			{
				return PlayerPrefs.GetInt(HIGH_SCORE_ADVENTURE, 0);
			}
			else
			{
				return PlayerPrefs.GetInt(HIGH_SCORE_TIMEMODE, 0);
			}
		}
		
		/// <summary>
		/// This works like the overload above, but takes the mode as an argument instead of reading
		/// NinjaGameMode.
		/// </summary>
		public static int GetHighScore(GameMode mode)
		{
			if(mode == GameMode.Adventure)
			{
				return PlayerPrefs.GetInt(HIGH_SCORE_ADVENTURE, 0);
			}
			else
			{
				return PlayerPrefs.GetInt(HIGH_SCORE_TIMEMODE, 0);
			}
		}
		
		/// <summary>
		/// This writes only when the score is strictly greater than the stored one, so a tie or a
		/// score of 0 against the default of 0 is not saved. Unlike the two-argument overload, it
		/// leaves GotHighScore unchanged.
		/// </summary>
		public static void TrySetHighScore(int score)
		{
			if(NinjaGameMode == GameMode.Adventure)
			{
				if (GetHighScore() < score)
				{
					PlayerPrefs.SetInt(HIGH_SCORE_ADVENTURE, score);
				}
			}
			
			if(NinjaGameMode == GameMode.TimeMode)
			{
				if (GetHighScore() < score)
				{
					PlayerPrefs.SetInt(HIGH_SCORE_TIMEMODE, score);
				}
			}
		}
		
		/// <summary>
		/// This keeps the same strict comparison, but also sets GotHighScore when a new record is
		/// written. Init resets the flag, so it marks a record from the current run only.
		/// </summary>
		public static void TrySetHighScore(int score, GameMode gameMode)
		{
			if(gameMode == GameMode.Adventure)
			{
				if (GetHighScore(gameMode) < score)
				{
					PlayerPrefs.SetInt(HIGH_SCORE_ADVENTURE, score);
					
					GotHighScore = true;
				}
			}
			
			if(gameMode == GameMode.TimeMode)
			{
				if (GetHighScore(gameMode) < score)
				{
					PlayerPrefs.SetInt(HIGH_SCORE_TIMEMODE, score);
					
					GotHighScore = true;
				}
			}
		}

        /// <summary>
        /// The amount is stored as given, with no clamping to any range.
        /// </summary>
        public static void SetMusicVolume(float amount)
        {
            PlayerPrefs.SetFloat(MUSIC_VOLUME, amount);
        }

        /// <summary>
        /// When nothing has been stored yet, this returns 1.
        /// </summary>
        public static float GetMusicVolume()
        {
            return PlayerPrefs.GetFloat(MUSIC_VOLUME, 1);
        }

        /// <summary>
        /// This stores under "AUDIO_VOLUME" through the SOUND_EFFECTS_VOLUME constant; the value is
        /// stored unclamped.
        /// </summary>
        public static void SetSoundEffectsVolume(float amount)
        {
            PlayerPrefs.SetFloat(SOUND_EFFECTS_VOLUME, amount);
        }

        /// <summary>
        /// Like music volume, this falls back to 1 when unset.
        /// </summary>
        public static float GetSoundEffectsVolume()
        {
            return PlayerPrefs.GetFloat(SOUND_EFFECTS_VOLUME, 1);
        }

        /// <summary>
        /// A negative amount spends coins, and the total is floored at 0. For example, 30 stored
        /// plus -50 gives -20, so 0 is saved.
        /// </summary>
        public static void AddCoins(int amount)
        {
            int current = PlayerPrefs.GetInt(COINS, 0);

            current += amount;
            if (current < 0)
            {
                current = 0;
            }

            PlayerPrefs.SetInt(COINS, current);
        }

        public static int GetCoinsAmount()
        {
            return PlayerPrefs.GetInt(COINS, 0);
        }

        /// <summary>
        /// The key is the prefix joined with the number, so costume 3 is stored under
        /// "COSTUME_PURCHASED3" with the value 1.
        /// </summary>
        public static void PurchaseCostume(int costumeNumber)
        {
            PlayerPrefs.SetInt(COSTUME_PURCHASED + costumeNumber.ToString(), 1);
        }

        public static void SelectCostume(int costumeNumber)
        {
            PlayerPrefs.SetInt(COSTUME_SELECTED, costumeNumber);
        }

        public static int GetSelectedCostume()
        {
            // This returns costume 0 when nothing has been selected yet.
            return PlayerPrefs.GetInt(COSTUME_SELECTED, 0);
        }

        /// <summary>
        /// Only a stored value of exactly 1 counts as purchased; a missing key reads as 0 and so as
        /// not purchased.
        /// </summary>
        public static bool GetCostumeIsPurchased(int costumeNumber)
        {
            bool result = false;

            if (PlayerPrefs.GetInt(COSTUME_PURCHASED + costumeNumber.ToString(), 0) == 1)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Every get and set goes straight to PlayerPrefs, so SamuraiDeaths++ does one read and one
        /// write.
        /// </summary>
        public static int SamuraiDeaths
        {
            get { return PlayerPrefs.GetInt(SAMURAI_DEATHS, 0); }
            set { PlayerPrefs.SetInt(SAMURAI_DEATHS, value); }
        }

        /// <summary>
        /// The default of 1 makes accelerometer control on when nothing has been stored. Any stored
        /// value other than 1 reads as false.
        /// </summary>
        public static bool ControlsAccelerometer
        {
            get {

                bool result = false;

                int dataValue = PlayerPrefs.GetInt(CONTROLS_ACCEL, 1);

                if (dataValue == 1)
                {
                    result = true;
                }

                return result;

            }
            // This is stored as 1 for true and 0 for false, matching the getter's test.
            set {

                int dataValue = 0;

                if (value == true)
                {
                    dataValue = 1;
                }

                PlayerPrefs.SetInt(CONTROLS_ACCEL, dataValue);

            }
        }
        
		public static List<UserResult> UserResultsFriends;
        public static List<UserResult> UserResultsNotFriends;
        public static UserResult UserResultYou;
        public static Texture2D UserProfileTexture;
		
		/// <summary>
		/// Init fills this from GetHighScore before play starts, so it keeps the previous best even
		/// after TrySetHighScore stores a new one.
		/// </summary>
		public static int OldScore = 0;
		
		public static bool GotHighScore = false;
		
		/// <summary>
		/// Raising this makes the next CheckVersionDeletePrefs call wipe all stored preferences
		/// once.
		/// </summary>
		static int currentVersion = 1;
		
		static string VERSION= "Version";
		/// <summary>
		/// On the first run the key is missing and reads as 0, so 0 &lt; 1 clears the store. The
		/// version is then written every time, so later calls with the same currentVersion change
		/// nothing. This must run before any other preference is read in a session, or values read
		/// earlier may be wiped.
		/// </summary>
		public static void CheckVersionDeletePrefs()
		{
			if(PlayerPrefs.GetInt(VERSION,0) < currentVersion)
			{
				// DeleteAll removes every PlayerPrefs key, including scores, coins, purchased
				// costumes and any key not named in this class.
				PlayerPrefs.DeleteAll();
			}
			// This is written after the possible wipe; writing it before would have it deleted
			// along with everything else.
			PlayerPrefs.SetInt(VERSION,currentVersion);
		}
   
		#endregion
    }
}
