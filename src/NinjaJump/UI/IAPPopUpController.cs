using SyroLio.UI;

namespace NinjaJump.UI
{
    /// <summary>
    /// Pop-up built by PopUpFactory from the IAPPopUp prefab. Release goes to the base.
    /// </summary>
    public sealed class IAPPopUpController : UIPopUpController
    {
    }
}
