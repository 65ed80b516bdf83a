using System;
using System.IO;
using System.Runtime.CompilerServices;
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
    }
}
