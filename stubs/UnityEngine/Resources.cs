// Stand-in for the Unity engine's Resources: a path gives the Player's prefab or placeholder asset
// for it, else null, as for the sounds that are missing art.
namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Engine.Load(path);
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }
    }
}
