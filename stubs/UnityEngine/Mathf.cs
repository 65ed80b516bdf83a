// Stand-in for the Unity engine's Mathf and Random. Random can be seeded with InitState.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        /// <summary>
        /// From 0 to 1, both included.
        /// </summary>
        public static float value
        {
            get { return (float)(_random.Next(0, (1 << 24) + 1) / (double)(1 << 24)); }
        }

        /// <summary>
        /// From min to max, both included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>
        /// From min to max, max left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : _random.Next(min, max);
        }
    }
}
