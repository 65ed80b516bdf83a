using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using NinjaJump.UI.Game;
using NinjaJump.UI.Game.Platforms;
using NinjaJump.UI.Game.Units.Edison;
using PlayerStandIn;
using UnityEngine;
using Xunit;

// The game keeps static state, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NinjaJump.Tests
{
    internal static class TestSetup
    {
        /// <summary>
        /// Keeps the tests' PlayerPrefs file apart from the user's own.
        /// </summary>
        [ModuleInitializer]
        internal static void UseOwnApplicationData()
        {
            string folder = Path.Combine(Path.GetTempPath(), "NinjaJump.Tests");
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }

        /// <summary>
        /// A Player on the scene, as a returning player with no coins, scores or leaderboard yet.
        /// </summary>
        internal static Player Start(string scene = "Menu")
        {
            Log = new StringWriter();
            Console.SetError(Log);
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("Version", 1);
            Social.Reset();
            GameCenter._authenticateStarted = false;
            UnityEngine.Random.InitState(1);
            return new Player(scene);
        }

        /// <summary>
        /// What the game wrote to its log since Start.
        /// </summary>
        internal static StringWriter Log { get; private set; }

        internal static NinjaController Ninja
        {
            get { return UnityEngine.Object.FindObjectOfType<NinjaController>(); }
        }

        /// <summary>
        /// From the menu's Adventure (or Time Mode) button to the laid-out platforms, typed by the
        /// given balance when one is given, and all in one column above the ninja. The countdown
        /// has not ended yet.
        /// </summary>
        internal static Player StartRun(GameSegment balance = null, string button = "OnAdventure")
        {
            Player player = Start();
            player.Run(5);
            player.Press(button);
            player.Run(1);
            if (balance != null)
            {
                GameModel._gamePlatformsBalance = new List<GameSegment> { balance };
            }
            player.Run(3);
            foreach (BasePlatform platform in GameModel.Platforms)
            {
                platform.transform.position = new Vector3(0f, platform.transform.position.y, 0f);
            }
            return player;
        }

        /// <summary>
        /// A balance segment that gives each kind with its chance over any distance, and nothing
        /// else.
        /// </summary>
        internal static GameSegment Segment(params (PlatformTypes kind, float chance)[] chances)
        {
            Func<PlatformTypes, List<ChanceSegment>> list = type => chances
                .Where(entry => entry.kind == type)
                .Select(entry => new ChanceSegment(0, 10000000, entry.chance))
                .ToList();
            return new GameSegment(list(PlatformTypes.Teleport), list(PlatformTypes.TallJumpsPowerUp),
                list(PlatformTypes.ShadowPowerUp), list(PlatformTypes.Crumbling), list(PlatformTypes.Coin),
                list(PlatformTypes.SimpleSmall), list(PlatformTypes.Small), list(PlatformTypes.YellowLight),
                list(PlatformTypes.Simple), list(PlatformTypes.Samurai), new List<ChanceSegment>(),
                list(PlatformTypes.MovingHorizontal), list(PlatformTypes.TimeBonus));
        }

        /// <summary>
        /// Runs frame by frame until the condition holds, at most the given number of frames.
        /// </summary>
        internal static void RunUntil(this Player player, Func<bool> condition, int maxFrames = 1200)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
            {
                player.Run(1);
            }
            Assert.True(condition(), "not reached in " + maxFrames + " frames");
        }

        internal static GameObject Find(string name)
        {
            return Engine.SceneObjects.First(go => go.name == name && go.activeInHierarchy);
        }

        internal static bool Shows(this Player player, string line)
        {
            return player.ScreenLines().Contains(line);
        }
    }
}
