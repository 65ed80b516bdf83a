using SyroLio.UI;
using UnityEngine;
using NinjaJump.UI.Game;
using NinjaJump.UI.JetPackStore;


namespace NinjaJump.UI.JetPackStore
{
	/// <summary>
	/// Store page for one jet pack, plus the coin total and buy and activate buttons.
	/// </summary>
	public sealed class StoreJetPackView : UIView
	{
		private const string TOTAL_COINS = "Total Coins: ";
		
		[SerializeField]
		private tk2dTextMesh _title;
		
		[SerializeField]
		private tk2dTextMesh _description;
		
		[SerializeField]
		private tk2dTextMesh _cost;
		
		[SerializeField]
		private tk2dTextMesh _totalCoins;
		
		[SerializeField]
		private tk2dSprite _jetPackSprite;
		
		[SerializeField]
		private GameObject _buyInfo;
		
		[SerializeField]
		private GameObject _buttonActivate;
		
		[SerializeField]
		private GameObject _buttonActivated;
		
		private JetPackInfo _jetPackInfo;

		[SerializeField]
		private GameObject _buttonCoinsShop;
		
		protected override void OnStart ()
		{
			// Shows pack 0 first, matching the controller's starting index.
			SetJetPackInfo(0);
		}
		
		/// <summary>
		/// The controller calls this with an index from 0 to 2.
		/// </summary>
		public void SetJetPackInfo(int jetPackNumber)
		{
		}
	}
}
