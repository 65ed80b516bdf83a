using UnityEngine;

namespace SyroLio.Core
{
    public enum MonoLogChannel
    {
        Sound
    }

    /// <summary>
    /// Writes to the log under a channel name.
    /// </summary>
    public static class MonoLog
    {
        public static void Log(MonoLogChannel channel, string message)
        {
            Debug.Log("[" + channel + "] " + message);
        }
    }
}
