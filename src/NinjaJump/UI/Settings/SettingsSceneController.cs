/*
 * Runs the Settings scene. It toggles effects volume on the SoundManager singleton between 0 and 1
 * and mirrors the result in the view's on/off label. The main menu handler loads the menu scene.
 */
using NinjaJump.UI.Menu;
using UnityEngine;
using SyroLio.Core;
using SyroLio.UI;
using NinjaJump.UI.Triggers;


namespace NinjaJump.UI.Settings
{
	[AutoLoadTrigger]
	[UISceneName("Settings")]
	public sealed class SettingsSceneController : SceneController
	{
		[SerializeField]
		private SettingsView View;
		
		protected override void OnStart ()
		{
			this.UpdateSoundView();
		}
		
		private void OnMainMenu ()
		{
			this.LoadScene<MenuStartScreenController>();
		}
		
		private void OnToggleSounds ()
		{
			// Any nonzero volume counts as on, so each toggle lands on exactly 0 or 1.
			if (MonoSingleton<SoundManager>.Instance.EffectsVolume != 0)
			{
				MonoSingleton<SoundManager>.Instance.ChangeEffectsVolume(0);
			}
			else
			{
				MonoSingleton<SoundManager>.Instance.ChangeEffectsVolume(1);
			}
			
			this.UpdateSoundView();
		}
		
		private void UpdateSoundView()
		{
			if (MonoSingleton<SoundManager>.Instance.EffectsVolume != 0)
			{
				View.SetSoundIndicator(true);
			}
			else
			{
				this.View.SetSoundIndicator(false);
			}
		}
	}
}
