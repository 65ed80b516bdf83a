// Stand-in for the Unity engine's Input. The Player sets what is held; a key is down only on the
// first frame after it was pressed.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();

        private static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();

        private static bool _mouseHeld;

        private static bool _mouseDown;

        private static bool _mouseUp;

        public static Vector3 mousePosition { get; set; }

        public static Vector3 acceleration { get; set; }

        public static bool GetKey(KeyCode key)
        {
            return _held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return _down.Contains(key);
        }

        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2 always give false here, while Unity also
        /// reports the right and middle mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && _mouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && _mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && _mouseUp;
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held && _held.Add(key))
            {
                _down.Add(key);
            }
            if (!held)
            {
                _held.Remove(key);
            }
        }

        public static void SetMouseButton(bool held)
        {
            _mouseDown |= held && !_mouseHeld;
            _mouseUp |= !held && _mouseHeld;
            _mouseHeld = held;
        }

        internal static void EndFrame()
        {
            _down.Clear();
            _mouseDown = false;
            _mouseUp = false;
        }

        internal static void Reset()
        {
            _held.Clear();
            _down.Clear();
            _mouseHeld = false;
            _mouseDown = false;
            _mouseUp = false;
            mousePosition = Vector3.zero;
            acceleration = Vector3.zero;
        }
    }
}
