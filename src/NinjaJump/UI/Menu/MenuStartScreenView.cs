/*
 * The main menu view switches between three pages: tap to start, costumes and coins. It also shows
 * collected coins and best adventure distance and drives the sound and music indicators. Each page
 * switch first deactivates all three pages, so exactly one is active afterwards. Page buttons play
 * the attached AudioSource only when effects volume is nonzero. Escape leaves fullscreen if the
 * game is fullscreen, and otherwise quits the app.
 */
using UnityEngine;
using SyroLio.UI;
using NinjaJump.UI.Game;
using NinjaJump.UI.Game.Controls;
using NinjaJump.UI.Triggers;

namespace NinjaJump.UI.Menu {
	[AutoLoadTrigger]
	[UISceneName("Menu")]
	public sealed class MenuStartScreenView : UIView {
		[SerializeField]
		private Renderer		_soundOff;
		[SerializeField]
		private Renderer		_musicOff;
		[SerializeField]
		private SizeIncreaseDecrease _soundSize;
		[SerializeField]
		private SizeIncreaseDecrease _musicSize;
		[SerializeField]
		private SizeIncreaseDecrease _costumesButtonSize;
		[SerializeField]
		private TextMesh		_textCollectedCoins;
		[SerializeField]
		private TextMesh		_textMaxDistanceTravelled;
		[SerializeField]
		private GameObject		_tapToStartPage;
		[SerializeField]
		private GameObject		_costumesPage;
		[SerializeField]
		private GameObject		_coinsPage;
		[SerializeField]
		private tk2dSprite		_tapToStartNinja;
		[SerializeField]
		private GameObject		_debugButtons;
		protected override void OnStart() 
		{
			// Debug buttons are hidden on every start.
			_debugButtons.SetActive(false);
			this.UpdateInfoText();
			this.OnTapToStartPage();
		}
		
		protected override void OnUpdate() 
		{
			if (Input.GetKeyDown(KeyCode.Escape)) {
				
				if(Screen.fullScreen)
					Screen.SetResolution(Screen.width,Screen.height,false);
				else
					Application.Quit();			
			} 
		}
		
		private void DisablePages()
		{
			_tapToStartPage.SetActive(false);
			_costumesPage.SetActive(false);
			_coinsPage.SetActive(false);
		}
		
		public void SetSoundIndicator(bool isOn, bool isAnimated)
		{
			// The "off" overlay renderer is visible exactly when the setting is off; the pulse
			// plays only when isAnimated is true, which the user toggles pass.
			_soundOff.enabled = !isOn;
			if(isAnimated)
			{
				_soundSize.PlayOnce();
			}
			
		}
		
		public void SetMusicIndicator(bool isOn, bool isAnimated)
		{
			_musicOff.enabled = !isOn;
			if(isAnimated)
			{
				_musicSize.PlayOnce();
			}
		}
		
		public void UpdateInfoText()
		{
            _textCollectedCoins.text = GameModel.GetCoinsAmount().ToString();
				_textMaxDistanceTravelled.text = "Best " + GameModel.GetHighScoreAdventure().ToString()+ " M";
		}

		public void UpdateTimerText()
		{
		}
		
		public void OnCostumesPage()
		{
			if(this.audio != null && GameModel.GetSoundEffectsVolume() != 0)
            {
               	this.audio.Play();
            }
			
			// Pressing the costumes button while its page is open returns to tap to start, so the
			// button works as a toggle.
			if(_costumesPage.activeSelf)
			{
				this.OnTapToStartPage();
			}
			else
			{
				this.DisablePages();
				_costumesPage.SetActive(true);
			}
			
			_costumesButtonSize.PlayOnce();
        }
		
		public void OnTapToStartPage()
		{
			// The 0.5 s guard keeps the click silent when OnStart calls this as the level loads.
			if(this.audio != null && GameModel.GetSoundEffectsVolume() != 0 && Time.timeSinceLevelLoad > 0.5f)
            {
               	this.audio.Play();
            }
			
			this.DisablePages();
			_tapToStartPage.SetActive(true);
			
			// The sprite name is "Ninja" plus the selected costume number; for example, costume 2
			// gives "Ninja2".
			_tapToStartNinja.SetSprite("Ninja" + GameModel.GetSelectedCostume());
		}
		
		public void OnBuyCoinsScreen()
		{
			if(this.audio != null && GameModel.GetSoundEffectsVolume() != 0)
            {
               	this.audio.Play();
            }
			
			// The coins page opens only after GoogleIABIntegration reports it has loaded;
			// otherwise the click plays and the pages stay as they are.
			if(GoogleIABIntegration.IsLoaded())
			{
				this.DisablePages();
				_coinsPage.SetActive(true);
			}
		}
		
	}
}
