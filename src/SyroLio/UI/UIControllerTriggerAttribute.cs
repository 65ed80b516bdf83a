using System;

namespace SyroLio.UI
{
    /// <summary>
    /// Something a controller waits for before it starts: it is told when the controller starts,
    /// and calls FinishTrigger once it is done.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public abstract class UIControllerTriggerAttribute : Attribute
    {
        internal UIController Controller;

        public abstract void OnControllerStart(UIController controller);

        protected void FinishTrigger()
        {
            Controller.OnTriggerFinished();
        }
    }
}
