/*
 * Each public method names one effect and passes it to Create, which loads that prefab from the
 * Resources folder Prefabs/UI/Effects/ and instantiates it unrotated at the given position.
 * Nothing is returned, so callers cannot move or destroy the instance.
 */
using UnityEngine;

namespace NinjaJump.UI.Game.Effects
{
    /// <summary>
    /// Plays an effect by making its Resources prefab at a position.
    /// </summary>
    public static class EffectsFactory
    {
        private const string EFFECTS_PATH = "Prefabs/UI/Effects/";

        public static void CreatePetals(Vector3 position)
        {
            Create("Petals", position);
        }

        public static void CreateTallJumpsPickup(Vector3 position)
        {
            Create("TallJumpsPickup", position);
        }

        public static void CreateTeleportStart(Vector3 position)
        {
            Create("TeleportStart", position);
        }

        public static void CreateSamuraiHit(Vector3 position)
        {
            Create("SamuraiHit", position);
        }

        /// <summary>
        /// The name must match a prefab path exactly: Resources.Load returns null for a missing
        /// one, and Object.Instantiate then throws.
        /// </summary>
        private static void Create(string effect, Vector3 position)
        {
            Object.Instantiate(Resources.Load(EFFECTS_PATH + effect), position, Quaternion.identity);
        }
    }
}
