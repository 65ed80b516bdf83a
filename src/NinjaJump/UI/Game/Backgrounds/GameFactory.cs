using System.Collections.Generic;
using NinjaJump.UI.Game.Platforms;
using UnityEngine;

namespace NinjaJump.UI.Game.Backgrounds
{
    /// <summary>
    /// Makes platforms and coin layouts from their Resources prefabs.
    /// </summary>
    public static class GameFactory
    {
        private const string PLATFORMS_PATH = "Prefabs/UI/Platforms/";
        private const string COINS_PATH = "Prefabs/UI/Coins/Coins";

        private static Dictionary<PlatformTypes, string> _platformTypeToPrefab;

        static GameFactory()
        {
            _platformTypeToPrefab = new Dictionary<PlatformTypes, string>();
            foreach (PlatformTypes type in System.Enum.GetValues(typeof(PlatformTypes)))
            {
                // The prefab is named after its type, for example "Prefabs/UI/Platforms/Coin".
                _platformTypeToPrefab.Add(type, PLATFORMS_PATH + type);
            }
        }

        public static GameObject CreatePlatform(PlatformTypes type)
        {
            GameObject go = (GameObject)Object.Instantiate(Resources.Load(_platformTypeToPrefab[type]));
            go.name = type.ToString();
            return go;
        }

        /// <summary>
        /// Returns the loaded prefab of coin layout 0 to 5 itself; the caller instantiates it.
        /// </summary>
        public static GameObject CreateCoin(int layout)
        {
            return (GameObject)Resources.Load(COINS_PATH + layout);
        }
    }
}
