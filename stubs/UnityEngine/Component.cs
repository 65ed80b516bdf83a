// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour. The engine finds the
// messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy and the
// trigger messages) by name, as Unity does.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject _gameObject;

        internal void Attach(GameObject owner)
        {
            _gameObject = owner;
        }

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        public override string name
        {
            get { return _gameObject.name; }
            set { _gameObject.name = value; }
        }

        public string tag
        {
            get { return _gameObject.tag; }
            set { _gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return _gameObject.GetComponent(type);
        }

        public void SendMessage(string methodName)
        {
            // A message that no component has a method for passes silently here, unlike Unity's
            // default, which logs an error that it has no receiver.
            _gameObject.SendMessage(methodName);
        }

        public Renderer renderer
        {
            get { return _gameObject.renderer; }
        }

        public Collider collider
        {
            get { return _gameObject.collider; }
        }

        public Rigidbody rigidbody
        {
            get { return _gameObject.rigidbody; }
        }

        public AudioSource audio
        {
            get { return _gameObject.audio; }
        }

        public Animation animation
        {
            get { return _gameObject.animation; }
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        internal bool Awoken;

        internal bool Started;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (Awoken && gameObject.activeInHierarchy && !Engine.Building)
                {
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
