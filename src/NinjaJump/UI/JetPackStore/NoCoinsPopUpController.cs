/*
 * A pop-up controller that PopUpFactory builds from its mapped prefab; it adds nothing beyond
 * calling the base release hook.
 */
using NinjaJump.UI.StoreCoins;
using UnityEngine;
using SyroLio.UI;

namespace NinjaJump.UI.JetPackStore
{
	public sealed class NoCoinsPopUpController : UIPopUpController
	{       
		protected override void OnReleaseResources()
        {
            base.OnReleaseResources();
        }
	}
}
