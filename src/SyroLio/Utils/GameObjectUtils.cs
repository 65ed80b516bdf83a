using System;
using UnityEngine;

namespace SyroLio.Utils
{
    public static class GameObjectUtils
    {
        /// <summary>
        /// Distance in the x-y plane; z is left out.
        /// </summary>
        public static float Get2DDistance(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x;
            float dy = a.y - b.y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
