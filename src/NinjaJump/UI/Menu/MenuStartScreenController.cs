/*
 * Runs the main menu scene. On start it runs GameModel's version check on saved prefs, grants
 * costume 0, schedules a one-off update after 2 seconds and redraws the coin and best-distance
 * text. Each game-mode handler sets GameModel.NinjaGameMode, has GameCenter prepare results for
 * that mode, then loads the game scene. The sound and music toggles flip the stored volume between
 * 0 and 1, then refresh both the view indicator and the audio controller.
 */
using UnityEngine;
using SyroLio.Core;
using SyroLio.UI;
using NinjaJump.UI.Game;
using NinjaJump.UI.JetPackStore;
using NinjaJump.UI.Triggers;


namespace NinjaJump.UI.Menu {
	[NinjaJump.UI.Triggers.AutoLoadTrigger]
	[UISceneName("Menu")]
	public sealed class MenuStartScreenController : SceneController {
		[SerializeField]
		private MenuStartScreenView View;//---------------------------- VIEW
		[SerializeField] 
		private GameAudioController _audioController;//--------------------- Game Audio Controller
		[SerializeField] 
		private GUIText _debugText;
		[SerializeField]
		GameCenter _gameCenter;
		[SerializeField]
		CheckInternet _internet;

		protected override void OnStart () 
		{
			float width = Screen.width;
			float height = Screen.height;
			
			Debug.Log(width/height);
	
			GameModel.CheckVersionDeletePrefs();

			GameModel.PurchaseCostume(0);
			
			this.ScheduleUpdate(2, false);


			View.UpdateInfoText();
		}
		
		protected override void OnScheduledUpdate()
		{
		}
		
		private void OnAdventure()
		{
			GameModel.NinjaGameMode = GameMode.Adventure;
			_debugText.text += (Application.internetReachability).ToString();
			_gameCenter.PrepareGameUserResultsAdventure();
			this.LoadScene<GameSceneController>();
		}

		private void OnTimeMode()
		{
			GameModel.NinjaGameMode = GameMode.TimeMode;
			_debugText.text += (Application.internetReachability).ToString();
			_gameCenter.PrepareGameUserResultsTimeMode();
			this.LoadScene<GameSceneController>();
		}
		
		private void OnSounds()
		{
			this.OnToggleSounds();
		}
		
		private void OnMusic()
		{
			this.OnToggleMusic();
		}
		
		private void OnStore()
		{
			this.LoadScene<StoreJetPackSceneController>();
		}
		
		private void OnToggleSounds()
		{
			// Any nonzero volume counts as on, so a stored 0.5 toggles to 0 and a stored 0 toggles
			// to 1.
			if (GameModel.GetSoundEffectsVolume() != 0)
			{
				GameModel.SetSoundEffectsVolume(0);
			}
			else
			{
				GameModel.SetSoundEffectsVolume(1);
			}
			
			this.UpdateSoundView(true);
		}
		
		private void OnToggleMusic()
		{
			if (GameModel.GetMusicVolume() != 0)
			{
				GameModel.SetMusicVolume(0);
			}
			else
			{
				GameModel.SetMusicVolume(1);
			}
			
			this.UpdateMusicView(true);
		}
		
		/// <summary>
		/// Public so SoundUIHelper can set the indicator at scene start with no animation; the
		/// toggles pass true to play the size pulse.
		/// </summary>
		public void UpdateSoundView(bool isAnimated)
		{
			if (GameModel.GetSoundEffectsVolume() != 0)
			{
				View.SetSoundIndicator(true, isAnimated);
			}
			else
			{
				View.SetSoundIndicator(false, isAnimated);
			}
			
			// Volumes are pushed to the audio controller after every indicator change, so playback
			// follows the stored setting.
			this._audioController.UpdateSoundVolumes();
		}
		
		public void UpdateMusicView(bool isAnimated)
		{
			if (GameModel.GetMusicVolume() != 0)
			{
				View.SetMusicIndicator(true, isAnimated);
			}
			else
			{
				View.SetMusicIndicator(false, isAnimated);
			}
		
			this._audioController.UpdateSoundVolumes();
		}
		
		private void OnButtonCostumes()
		{
		}
		
		/// <summary>
		/// Deletes every saved PlayerPrefs key, then redraws the coin and distance text from what
		/// GameModel now reports.
		/// </summary>
		public void DeletePlayerPrefs()
		{
			PlayerPrefs.DeleteAll();
			
			View.UpdateInfoText();
		}
		
		private void AddCoins()
		{
			GameModel.AddCoins(10000);
			View.UpdateInfoText();
		}
	}
}
