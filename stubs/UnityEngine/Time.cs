// Stand-in for the Unity engine's Time: the Player's frame time scaled by timeScale, and the fixed
// step, which deltaTime reads inside FixedUpdate.
namespace UnityEngine
{
    public static class Time
    {
        private static float _frameDeltaTime;

        internal static bool InFixedStep;

        public static float timeScale = 1f;

        public static float fixedDeltaTime = 0.02f;

        public static float deltaTime
        {
            get { return InFixedStep ? fixedDeltaTime : _frameDeltaTime; }
        }

        public static float time { get; private set; }

        public static float timeSinceLevelLoad { get; internal set; }

        /// <summary>
        /// Seconds of the Player's own clock, which timeScale does not slow.
        /// </summary>
        internal static float RealTime { get; private set; }

        internal static void BeginFrame(float dt)
        {
            _frameDeltaTime = dt * timeScale;
            time += _frameDeltaTime;
            timeSinceLevelLoad += _frameDeltaTime;
            RealTime += dt;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            _frameDeltaTime = 0f;
            InFixedStep = false;
            time = 0f;
            timeSinceLevelLoad = 0f;
            RealTime = 0f;
        }
    }
}
