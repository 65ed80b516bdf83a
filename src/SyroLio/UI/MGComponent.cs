using SyroLio.Core;

namespace SyroLio.UI
{
    /// <summary>
    /// A framework component whose Start calls OnStart.
    /// </summary>
    public abstract class MGComponent : MonoScheduledBehaviour
    {
        protected override void Start()
        {
            base.Start();
            OnStart();
        }

        protected virtual void OnStart()
        {
        }
    }
}
