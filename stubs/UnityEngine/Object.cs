// Stand-in for the Unity engine (UnityEngine.Object): only the members the game calls. A destroyed
// object compares equal to null from the end of the frame that destroyed it, as in Unity.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string _name;

        internal bool IsDestroyed;

        internal bool DestroyRequested;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = ReferenceEquals(a, null) || a.IsDestroyed;
            bool bIsNull = ReferenceEquals(b, null) || b.IsDestroyed;
            if (aIsNull || bIsNull)
            {
                return aIsNull && bIsNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Builds a fresh copy of a prefab that Resources.Load gave, active in the scene.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject prefab = original as GameObject;
            if (prefab == null || prefab.Builder == null)
            {
                throw new ArgumentException("Only a prefab from Resources.Load can be instantiated", "original");
            }
            return Engine.Build(prefab.Builder, false);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame. Destroying null does nothing.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null || obj.DestroyRequested)
            {
                return;
            }
            obj.DestroyRequested = true;
            Engine.PendingDestroy.Add(obj);
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.Objects)
            {
                if (go.activeInHierarchy && !go.IsDestroyed)
                {
                    Component found = go.GetComponent(type);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.KeptOnLoad = true;
        }
    }
}
