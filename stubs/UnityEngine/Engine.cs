// Stand-in for the Unity engine's player loop, which the Player drives: the scene's objects, the
// messages sent to their behaviours each frame, the fixed physics steps, Destroy at the end of the
// frame, and scene loading through the Player's scene builder.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();

        internal static readonly List<Object> PendingDestroy = new List<Object>();

        private static readonly Dictionary<string, Func<GameObject>> _prefabBuilders = new Dictionary<string, Func<GameObject>>();

        private static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

        private static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

        private static readonly Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();

        private static readonly List<Behaviour> _waitingToAwake = new List<Behaviour>();

        private static int _buildDepth;

        private static float _fixedTime;

        private static string _levelToLoad;

        /// <summary>
        /// The Player's builder of a scene by name.
        /// </summary>
        public static Action<string> SceneBuilder;

        public static int FrameCount { get; private set; }

        public static string SceneName { get; private set; }

        public static bool QuitRequested { get; internal set; }

        internal static bool BuildingPrefab { get; private set; }

        internal static bool Building
        {
            get { return _buildDepth > 0; }
        }

        /// <summary>
        /// The objects of the scene, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> SceneObjects
        {
            get { return Objects.ToArray(); }
        }

        public static void RegisterPrefab(string path, Func<GameObject> builder)
        {
            _prefabBuilders[path] = builder;
        }

        /// <summary>
        /// An asset other than a prefab, such as a placeholder texture, for Resources.Load.
        /// </summary>
        public static void RegisterAsset(string path, Object asset)
        {
            _assets[path] = asset;
        }

        /// <summary>
        /// Destroys every object, kept ones too, and forgets what the last run left.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            PendingDestroy.Clear();
            _waitingToAwake.Clear();
            _prefabs.Clear();
            _levelToLoad = null;
            _fixedTime = 0f;
            FrameCount = 0;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            Physics.Reset();
            Screen.Reset();
        }

        /// <summary>
        /// Builds the named scene at once, as the first scene of a start.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            SceneName = sceneName;
            Time.timeSinceLevelLoad = 0f;
            Build(() =>
            {
                SceneBuilder(sceneName);
                return null;
            }, false);
        }

        internal static void RequestLevel(string sceneName)
        {
            _levelToLoad = sceneName;
        }

        internal static Object Load(string path)
        {
            GameObject prefab;
            if (_prefabs.TryGetValue(path, out prefab))
            {
                return prefab;
            }
            Func<GameObject> builder;
            if (!_prefabBuilders.TryGetValue(path, out builder))
            {
                Object asset;
                return _assets.TryGetValue(path, out asset) ? asset : null;
            }
            prefab = Build(builder, true);
            _prefabs[path] = prefab;
            return prefab;
        }

        /// <summary>
        /// Runs a builder; what it adds wakes once the whole build is done, as a loaded scene or
        /// prefab wakes once its fields are filled.
        /// </summary>
        internal static GameObject Build(Func<GameObject> builder, bool asPrefab)
        {
            bool wasPrefab = BuildingPrefab;
            BuildingPrefab = asPrefab;
            _buildDepth++;
            GameObject root;
            try
            {
                root = builder();
            }
            finally
            {
                _buildDepth--;
                BuildingPrefab = wasPrefab;
            }
            if (root != null)
            {
                root.Builder = builder;
            }
            if (!Building)
            {
                WakeWaiting();
            }
            return root;
        }

        internal static void OnComponentAdded(Component component)
        {
            Behaviour behaviour = component as Behaviour;
            if (behaviour == null || component.gameObject.IsPrefab)
            {
                return;
            }
            if (Building)
            {
                _waitingToAwake.Add(behaviour);
            }
            else if (component.gameObject.activeInHierarchy)
            {
                Wake(behaviour);
            }
        }

        internal static void OnActiveChanged(GameObject go, bool active)
        {
            if (go.IsPrefab || Building)
            {
                return;
            }
            foreach (Component component in go.Components.ToArray())
            {
                Behaviour behaviour = component as Behaviour;
                if (behaviour == null || behaviour.IsDestroyed)
                {
                    continue;
                }
                if (active)
                {
                    Wake(behaviour);
                }
                else if (behaviour.Awoken && behaviour.enabled)
                {
                    Send(behaviour, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.Children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    OnActiveChanged(child.gameObject, active);
                }
            }
        }

        private static void WakeWaiting()
        {
            Behaviour[] waiting = _waitingToAwake.ToArray();
            _waitingToAwake.Clear();
            foreach (Behaviour behaviour in waiting)
            {
                if (!behaviour.IsDestroyed && behaviour.gameObject.activeInHierarchy)
                {
                    Wake(behaviour);
                }
            }
        }

        private static void Wake(Behaviour behaviour)
        {
            if (!behaviour.Awoken)
            {
                behaviour.Awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled)
            {
                Send(behaviour, "OnEnable");
            }
        }

        /// <summary>
        /// One frame of dt seconds: Start, the fixed steps with physics, Update, LateUpdate, then
        /// the destroys and the scene load asked for during the frame.
        /// </summary>
        public static void Frame(float dt)
        {
            FrameCount++;
            Time.BeginFrame(dt);

            ForEachBehaviour(behaviour =>
            {
                if (!behaviour.Started && !behaviour.DestroyRequested && !behaviour.gameObject.DestroyRequested)
                {
                    behaviour.Started = true;
                    Send(behaviour, "Start");
                }
            });

            _fixedTime += Time.deltaTime;
            while (_fixedTime >= Time.fixedDeltaTime)
            {
                _fixedTime -= Time.fixedDeltaTime;
                Time.InFixedStep = true;
                ForEachStarted("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                Time.InFixedStep = false;
            }

            ForEachStarted("Update");
            ForEachStarted("LateUpdate");

            Input.EndFrame();
            DestroyPending();

            if (_levelToLoad != null)
            {
                string sceneName = _levelToLoad;
                _levelToLoad = null;
                foreach (GameObject go in Objects.ToArray())
                {
                    if (go.transform.parent == null && !go.KeptOnLoad)
                    {
                        DestroyNow(go);
                    }
                }
                LoadScene(sceneName);
            }
        }

        private static void ForEachStarted(string message)
        {
            ForEachBehaviour(behaviour =>
            {
                if (behaviour.Started)
                {
                    Send(behaviour, message);
                }
            });
        }

        private static void ForEachBehaviour(Action<Behaviour> action)
        {
            foreach (GameObject go in Objects.ToArray())
            {
                foreach (Component component in go.Components.ToArray())
                {
                    Behaviour behaviour = component as Behaviour;
                    if (behaviour != null && !behaviour.IsDestroyed && behaviour.enabled && go.activeInHierarchy)
                    {
                        action(behaviour);
                    }
                }
            }
        }

        private static void DestroyPending()
        {
            while (PendingDestroy.Count > 0)
            {
                Object[] pending = PendingDestroy.ToArray();
                PendingDestroy.Clear();
                foreach (Object obj in pending)
                {
                    if (obj.IsDestroyed)
                    {
                        continue;
                    }
                    GameObject go = obj as GameObject;
                    Component component = obj as Component;
                    if (go != null)
                    {
                        DestroyNow(go);
                    }
                    else if (component != null)
                    {
                        DestroyComponent(component);
                    }
                    else
                    {
                        obj.IsDestroyed = true;
                    }
                }
            }
        }

        private static void DestroyNow(GameObject go)
        {
            foreach (Transform child in go.transform.Children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            foreach (Component component in go.Components.ToArray())
            {
                if (!(component is Transform))
                {
                    DestroyComponent(component);
                }
            }
            if (go.transform.parent != null)
            {
                go.transform.parent.Children.Remove(go.transform);
            }
            go.transform.IsDestroyed = true;
            go.IsDestroyed = true;
            Objects.Remove(go);
        }

        private static void DestroyComponent(Component component)
        {
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null && behaviour.Awoken)
            {
                if (behaviour.enabled && component.gameObject.activeInHierarchy)
                {
                    Send(behaviour, "OnDisable");
                }
                Send(behaviour, "OnDestroy");
            }
            component.IsDestroyed = true;
            component.gameObject.Components.Remove(component);
        }

        /// <summary>
        /// Sends the message to every active object of the scene, as a tk2d button sends its
        /// handler. False when no object has a method of that name.
        /// </summary>
        public static bool Broadcast(string message)
        {
            bool received = false;
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.IsDestroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component component in go.Components.ToArray())
                {
                    if (!component.IsDestroyed && FindMessage(component.GetType(), message, 0) != null)
                    {
                        received = true;
                        Send(component, message);
                    }
                }
            }
            return received;
        }

        /// <summary>
        /// Calls the named method of the component, private or inherited, if it has one. An
        /// exception is written to the log and the caller goes on.
        /// </summary>
        internal static void Send(Component component, string message, params object[] args)
        {
            MethodInfo method = FindMessage(component.GetType(), message, args.Length);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(component, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static MethodInfo FindMessage(Type type, string message, int argCount)
        {
            string key = type.FullName + "." + message + "/" + argCount;
            MethodInfo found;
            if (_messages.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int parameters = method.GetParameters().Length;
                    if (method.Name == message && !method.IsGenericMethodDefinition && (parameters == argCount || parameters == 0))
                    {
                        found = method;
                        break;
                    }
                }
            }
            _messages[key] = found;
            return found;
        }
    }
}
