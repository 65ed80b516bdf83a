/*
 * Controller for the StoreCoins scene with no members of its own; AutoLoadTrigger holds its start
 * until the app is ready.
 */
using UnityEngine;
using NinjaJump.UI.Triggers;
using SyroLio.Core;
using SyroLio.UI;
using NinjaJump.UI.Menu;
using NinjaJump.UI.JetPackStore;


namespace NinjaJump.UI.StoreCoins
{
	[UISceneName("StoreCoins")]
	[AutoLoadTrigger]
	public sealed class StoreCoinsSceneController : SceneController
	{
		
	}
}
