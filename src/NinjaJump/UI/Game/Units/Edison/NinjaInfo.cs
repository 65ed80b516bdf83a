/*
 * One costume's ninja stats, fixed by the constructor because every setter is private.
 * NinjaInfoRegistry's costume 0 passes 1, 1, 1 and 2.
 */
namespace NinjaJump.UI.Game.Units.Edison
{
    /// <summary>
    /// What one costume's ninja can do.
    /// </summary>
    public sealed class NinjaInfo
    {
        public NinjaInfo(float horizontalSpeedMultiplier, float jumpHeightMultiplier, int doubleJumps, int health)
        {
            HorizontalSpeedMultiplier = horizontalSpeedMultiplier;
            JumpHeightMultiplier = jumpHeightMultiplier;
            DoubleJumps = doubleJumps;
            Health = health;
        }

        public float HorizontalSpeedMultiplier { get; private set; }

        public float JumpHeightMultiplier { get; private set; }

        public int DoubleJumps { get; private set; }

        public int Health { get; private set; }

        /// <summary>
        /// The costume 0 ninja prints as "NinjaInfo (speed x1, jump x1, double jumps 1, health 2)",
        /// because {0} writes 1f as 1.
        /// </summary>
        public override string ToString()
        {
            return string.Format("NinjaInfo (speed x{0}, jump x{1}, double jumps {2}, health {3})",
                HorizontalSpeedMultiplier, JumpHeightMultiplier, DoubleJumps, Health);
        }
    }
}
