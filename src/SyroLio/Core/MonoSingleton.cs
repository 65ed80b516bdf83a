using UnityEngine;

namespace SyroLio.Core
{
    /// <summary>
    /// The one instance of T: found in the scene or made on first use, kept across scenes, and
    /// initialized once.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoScheduledBehaviour where T : MonoSingleton<T>
    {
        private static T _instance;

        private bool _initialized;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                    DontDestroyOnLoad(_instance.gameObject);
                }
                if (!_instance._initialized)
                {
                    _instance._initialized = true;
                    _instance.Init();
                }
                return _instance;
            }
        }

        protected virtual void Init()
        {
        }
    }
}
