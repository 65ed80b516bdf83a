// Stand-in for the FingerGestures plug-in: the swipe event, which the Player raises for a swipe.
// As in the engine, a handler's exception is written to the log and the others still run.
using System;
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
        if (OnFingerSwipe == null)
        {
            return;
        }
        foreach (SwipeEventHandler handler in OnFingerSwipe.GetInvocationList())
        {
            try
            {
                handler(fingerIndex, startPos, direction, velocity);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
