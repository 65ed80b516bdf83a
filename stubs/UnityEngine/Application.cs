// Stand-in for the Unity engine's Application and Screen: a 640 x 960 full screen; LoadLevel takes
// effect at the end of the frame.
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isEditor
        {
            // Fixed at false here; Unity gives true inside the editor.
            get { return false; }
        }

        public static NetworkReachability internetReachability
        {
            get
            {
                // Never carrier data here, unlike Unity on a mobile network.
                return NetworkInterface.GetIsNetworkAvailable()
                    ? NetworkReachability.ReachableViaLocalAreaNetwork
                    : NetworkReachability.NotReachable;
            }
        }

        public static void LoadLevel(string name)
        {
            Engine.RequestLevel(name);
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Screen
    {
        public static int width { get; private set; } = 640;

        public static int height { get; private set; } = 960;

        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            SetResolution(640, 960, true);
        }
    }
}
