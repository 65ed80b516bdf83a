using NinjaJump.UI.Game.Obstacles;

namespace NinjaJump.Domain
{
    /// <summary>
    /// Sets how fast the obstacles it handles move.
    /// </summary>
    public sealed class ObstacleHandler
    {
        public float Speed;

        public float GetObstacleSpeed(ObstacleController obstacle)
        {
            return Speed;
        }
    }
}
