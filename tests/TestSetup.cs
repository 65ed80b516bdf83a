using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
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
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("Version", 1);
            Social.Reset();
            GameCenter._authenticateStarted = false;
            return new Player(scene);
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
