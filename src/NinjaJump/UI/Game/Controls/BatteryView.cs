/*
 * An empty UIView subclass; it adds nothing to UIView's behaviour.
 */
using SyroLio.UI;

namespace NinjaJump.UI.Game.Controls
{
    public sealed class BatteryView : UIView
    {
    }
}
