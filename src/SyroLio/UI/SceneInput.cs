using System;
using UnityEngine;

namespace SyroLio.UI
{
    /// <summary>
    /// Raises PressDown and PressUp with the screen point when the mouse or a finger goes down or
    /// up.
    /// </summary>
    public sealed class SceneInput : MonoBehaviour
    {
        public event Action<Vector3> PressDown;

        public event Action<Vector3> PressUp;

        private void Update()
        {
            if (Input.GetMouseButtonDown(0) && PressDown != null)
            {
                PressDown(Input.mousePosition);
            }
            if (Input.GetMouseButtonUp(0) && PressUp != null)
            {
                PressUp(Input.mousePosition);
            }
        }
    }
}
