using System.Collections.Generic;

namespace NinjaJump.UI.Game.Units.Edison
{
    /// <summary>
    /// The ninja of each costume, by costume number. The game has costume 0 only.
    /// </summary>
    public static class NinjaInfoRegistry
    {
        private static List<NinjaInfo> _ninjaInfos;

        public static void Init()
        {
            _ninjaInfos = new List<NinjaInfo>();
            _ninjaInfos.Add(new NinjaInfo(1f, 1f, 1, 2));
        }

        public static NinjaInfo GetNinjaInfo(int costume)
        {
            return _ninjaInfos[costume];
        }
    }
}
