// Stand-in for the FingerGestures plug-in: the swipe event, which the Player raises for a swipe.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
    public enum SwipeDirection
    {
        None,
        Right,
        Left,
        Up,
        Down
    }

    public delegate void SwipeEventHandler(int fingerIndex, Vector2 startPos, SwipeDirection direction, float velocity);

    public static event SwipeEventHandler OnFingerSwipe;

    public static void RaiseFingerSwipe(int fingerIndex, Vector2 startPos, SwipeDirection direction, float velocity)
    {
        if (OnFingerSwipe != null)
        {
            OnFingerSwipe(fingerIndex, startPos, direction, velocity);
        }
    }
}
