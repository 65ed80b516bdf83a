using UnityEngine;

namespace SyroLio.Core
{
    /// <summary>
    /// A behaviour that does one job: its Start hands the args it was given to OnStart, and
    /// FinishCommand removes it again.
    /// </summary>
    public abstract class MonoCommand : MonoScheduledBehaviour
    {
        private object[] _args = new object[0];

        private bool _ownsGameObject;

        /// <summary>
        /// Runs a command of type T on a new GameObject of its own.
        /// </summary>
        public static T Execute<T>(object[] args) where T : MonoCommand
        {
            var go = new GameObject(typeof(T).Name);
            T command = Attach<T>(go, args);
            command._ownsGameObject = true;
            return command;
        }

        internal static T Attach<T>(GameObject go, object[] args) where T : MonoCommand
        {
            T command = go.AddComponent<T>();
            command._args = args;
            return command;
        }

        protected override void Start()
        {
            base.Start();
            OnStart(_args);
        }

        protected virtual void OnStart(object[] args)
        {
        }

        protected virtual void FinishCommand(bool success)
        {
            if (_ownsGameObject)
            {
                Destroy(gameObject);
            }
            else
            {
                Destroy(this);
            }
        }
    }
}
