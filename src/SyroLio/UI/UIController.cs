using System.Reflection;
using SyroLio.Core;
using UnityEngine;

namespace SyroLio.UI
{
    /// <summary>
    /// Base of scene and pop-up controllers. Its Start calls OnInitialize, then starts each trigger
    /// on its class; once all of them have finished it calls OnStart(args) and OnStart(), and only
    /// then do its updates begin.
    /// </summary>
    public abstract class UIController : MonoScheduledBehaviour
    {
        private int _pendingTriggers;

        private bool _started;

        /// <summary>
        /// Builds the pop-ups that OpenPopUp opens; the app sets it at start.
        /// </summary>
        public static IPopUpFactory PopUpFactory { get; set; }

        protected override bool IsUpdating
        {
            get { return _started; }
        }

        protected override void Start()
        {
            base.Start();
            OnInitialize();

            object[] triggers = GetType().GetCustomAttributes(typeof(UIControllerTriggerAttribute), true);
            _pendingTriggers = triggers.Length;
            if (_pendingTriggers == 0)
            {
                StartController();
                return;
            }
            foreach (UIControllerTriggerAttribute trigger in triggers)
            {
                trigger.Controller = this;
                trigger.OnControllerStart(this);
            }
        }

        internal void OnTriggerFinished()
        {
            _pendingTriggers--;
            if (_pendingTriggers == 0)
            {
                StartController();
            }
        }

        private void StartController()
        {
            _started = true;
            OnStart(new object[0]);
            OnStart();
        }

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnStart(object[] args)
        {
        }

        protected virtual void OnStart()
        {
        }

        /// <summary>
        /// Loads the scene named by T's UISceneName, at the end of the frame.
        /// </summary>
        public void LoadScene<T>() where T : UIController
        {
            Application.LoadLevel(typeof(T).GetCustomAttribute<UISceneNameAttribute>().Name);
        }

        public T OpenPopUp<T>() where T : UIPopUpController
        {
            return PopUpFactory.CreateInstance<T>(this);
        }
    }
}
