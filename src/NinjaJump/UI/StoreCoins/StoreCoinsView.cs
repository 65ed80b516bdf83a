/*
 * View for the coin store: SetLoading shows the loading text object and hides the purchase UI, so
 * only the loading text is visible.
 */
using UnityEngine;
using SyroLio.UI;

namespace NinjaJump.UI.StoreCoins
{
	public sealed class StoreCoinsView  : UIView
	{
		[SerializeField]
		private GameObject _loadingInfoText;
		
		[SerializeField]
		private GameObject _coinsBuyUI;
		
		[SerializeField]
		private tk2dTextMesh[] _coinsTexts;
		
		
		protected override void OnStart ()
		{	
		}
		
		public void SetLoading()
		{
			_loadingInfoText.SetActive(true);
			
			_coinsBuyUI.SetActive(false);
		}
	}
}
