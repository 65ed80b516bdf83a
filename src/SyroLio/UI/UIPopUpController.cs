using System;

namespace SyroLio.UI
{
    /// <summary>
    /// The controller of a pop-up. Close, which its resume or back button calls, releases its
    /// resources, raises Closed and destroys the pop-up.
    /// </summary>
    public abstract class UIPopUpController : UIController
    {
        public event Action<UIPopUpController> Closed;

        public void Close()
        {
            ReleaseResources();
            if (Closed != null)
            {
                Closed(this);
            }
            Destroy(gameObject);
        }
    }
}
