/*
 * Shows one entry from a fixed three-item jet pack table. SetJetPackInfo fills the title,
 * description, cost and total-coins labels and swaps the sprite, committing each tk2d text mesh so
 * the mesh picks up the new text. The view shows index 0 on start, and StoreJetPackSceneController
 * calls SetJetPackInfo as the player cycles through the packs.
 */
using SyroLio.UI;
using UnityEngine;
using NinjaJump.UI.Game;
using NinjaJump.UI.JetPackStore;


namespace NinjaJump.UI.JetPackStore
{
	public sealed class StoreJetPackView : UIView
	{
		private const string TOTAL_COINS = "Total Coins: ";
		
		private static readonly JetPackInfo[] JET_PACKS = new JetPackInfo[]
		{
			new JetPackInfo("JetPack0", "Bamboo Jet Pack", "A steady lift for a first climb.", 0, 1f, 1f),
			new JetPackInfo("JetPack1", "Dragon Jet Pack", "Burns hotter and climbs faster.", 5000, 1f, 1.5f),
			new JetPackInfo("JetPack2", "Iron Jet Pack", "Takes half the damage of a hit.", 10000, 0.5f, 1f)
		};
		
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
			SetJetPackInfo(0);
		}
		
		public void SetJetPackInfo(int jetPackNumber)
		{
			// jetPackNumber must be 0, 1 or 2; any other value throws IndexOutOfRangeException
			// before any label changes.
			_jetPackInfo = JET_PACKS[jetPackNumber];
			
			_title.text = _jetPackInfo.Name;
			_title.Commit();
			_description.text = _jetPackInfo.Description;
			_description.Commit();
			_cost.text = _jetPackInfo.Cost.ToString();
			_cost.Commit();
			// Coins are read from GameModel on every call, so each page change also refreshes the
			// total, for example "Total Coins: 5000".
			_totalCoins.text = TOTAL_COINS + GameModel.GetCoinsAmount();
			_totalCoins.Commit();
			_jetPackSprite.SetSprite(_jetPackInfo.SpriteName);
		}
	}
}
