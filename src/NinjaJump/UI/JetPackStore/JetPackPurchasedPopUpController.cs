/*
 * A pop-up controller that PopUpFactory creates from its mapped prefab; its release hook only
 * calls the base version.
 */
using SyroLio.UI;
using UnityEngine;

namespace NinjaJump.UI.JetPackStore
{
	public sealed class JetPackPurchasedPopUpController : UIPopUpController
	{
		protected override void OnReleaseResources()
		{
			base.OnReleaseResources();
		}
	}
}
