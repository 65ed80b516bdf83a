// Stand-in for the Unity engine's Transform. World position = parent world position + parent world
// scale times local position; rotation is kept as Euler angles and is not applied to positions.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();

        private Transform _parent;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 eulerAngles { get; set; }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                if (_parent != null)
                {
                    _parent._children.Remove(this);
                }
                _parent = value;
                if (_parent != null)
                {
                    _parent._children.Add(this);
                }
                position = world;
            }
        }

        public Transform root
        {
            get { return _parent == null ? this : _parent.root; }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        internal List<Transform> Children
        {
            get { return _children; }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get
            {
                if (_parent == null)
                {
                    return localPosition;
                }
                return _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
            }
            set
            {
                if (_parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 scale = _parent.lossyScale;
                Vector3 offset = value - _parent.position;
                localPosition = new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
            }
        }

        /// <summary>
        /// Moves along the world axes, while Unity's default moves along the object's own rotated
        /// axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += translation;
        }

        /// <summary>
        /// Angles are only added and never wrapped, so eulerAngles can leave the 0 to 360 range
        /// Unity gives, and turns about several axes do not compose as Unity's rotations do.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
        }

        private static float Divide(float value, float scale)
        {
            return scale == 0f ? 0f : value / scale;
        }
    }
}
