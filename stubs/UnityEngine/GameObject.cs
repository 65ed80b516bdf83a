// Stand-in for the Unity engine's GameObject: a named, taggable holder of components with a
// Transform, that can be switched on and off. Objects built for a prefab stay out of the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        internal readonly bool IsPrefab;

        internal bool KeptOnLoad;

        /// <summary>
        /// The Player's builder for the prefab this object was built from, so it can be built again.
        /// </summary>
        internal Func<GameObject> Builder;

        private bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            IsPrefab = Engine.BuildingPrefab;
            tag = "Untagged";
            AddComponent<Transform>();
            if (!IsPrefab)
            {
                Engine.Objects.Add(this);
            }
        }

        /// <summary>
        /// Any string is taken as a tag here, unlike Unity, which gives an error when the tag is
        /// not defined in the project.
        /// </summary>
        public string tag { get; set; }

        public Transform transform
        {
            get { return (Transform)Components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return _activeSelf && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (wasActive != activeInHierarchy)
            {
                Engine.OnActiveChanged(this, !wasActive);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.Attach(this);
            Components.Add(component);
            Engine.OnComponentAdded(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in Components)
            {
                if (type.IsInstanceOfType(component) && !component.IsDestroyed)
                {
                    return component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in Components)
            {
                if (component is T && !component.IsDestroyed)
                {
                    found.Add((T)(object)component);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Calls the method of that name on every component of this object, private ones too.
        /// </summary>
        public void SendMessage(string methodName)
        {
            // A component without the method is skipped silently, and no error is logged when none
            // has it, unlike Unity's default, which logs that the message had no receiver.
            foreach (Component component in Components.ToArray())
            {
                if (!component.IsDestroyed)
                {
                    Engine.Send(component, methodName);
                }
            }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }
    }
}
