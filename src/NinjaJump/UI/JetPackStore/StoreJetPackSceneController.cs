/*
 * Runs the StoreJetPack scene. Its handlers load the menu or coin store scenes, or step a jet pack
 * index through 0 to 2 with wraparound and pass each new index to StoreJetPackView. Stepping
 * backwards from 0 gives 2.
 */
using NinjaJump.UI.Menu;
using NinjaJump.UI.StoreCoins;
using NinjaJump.UI.Triggers;
using UnityEngine;
using SyroLio.Core;
using SyroLio.UI;

namespace NinjaJump.UI.JetPackStore
{
	[AutoLoadTrigger]
	[UISceneName("StoreJetPack")]
	public sealed class StoreJetPackSceneController : SceneController
	{
		/// <summary>
		/// Starts at 0, which is the pack the view shows on its own start.
		/// </summary>
		private int _currentJetPackNumber;
		
		[SerializeField]
		private StoreJetPackView _storeJetPackView;
		
		protected override void OnStart () 
		{	
		}
		
		private void OnMainMenu()
		{
			this.LoadScene<MenuStartScreenController>();
		}
		
		private void OnStoreCoins()
		{
			this.LoadScene<StoreCoinsSceneController>();
		}
		
		private void OnPurchaseJetPack()
		{
			
		}
		
		private void OnNextJetPack()
		{
			_currentJetPackNumber ++;
			// The upper bound 2 must match the three entries in StoreJetPackView.JET_PACKS, or
			// SetJetPackInfo indexes past the array.
			if(_currentJetPackNumber > 2)
			{
				_currentJetPackNumber = 0;
			}
			
			_storeJetPackView.SetJetPackInfo(_currentJetPackNumber);
		}
		
		private void OnPreviousJetPack()
		{
			_currentJetPackNumber --;
			if(_currentJetPackNumber < 0)
			{
				_currentJetPackNumber = 2;
			}
			
			_storeJetPackView.SetJetPackInfo(_currentJetPackNumber);
		}
		
		private void OnActivateJetPack()
		{
			
		}
	}
}
