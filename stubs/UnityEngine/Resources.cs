// Stand-in for the Unity engine's Resources: a path gives the Player's prefab for it, else null, as
// for the sounds and textures that are missing art.
namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Engine.LoadPrefab(path);
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }
    }
}
