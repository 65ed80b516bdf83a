/*
 * Shows the sound setting as the label text "on" or "off", committing the tk2d text mesh after
 * each change so the new text is applied.
 */
using SyroLio.UI;
using UnityEngine;
using NinjaJump.UI.Menu;
using NinjaJump.UI.Triggers;

namespace NinjaJump.UI.Settings
{
	public sealed class SettingsView : UIView
	{
		private const string ON  = "on";
		private const string OFF = "off";
		
		[SerializeField]
		private tk2dTextMesh LabelSoundOnOff;
		
		protected override void OnStart()
		{
		}
		public void SetSoundIndicator(bool isOn)
		{
			if (isOn)
			{
				this.LabelSoundOnOff.text = SettingsView.ON;
			}
			else
			{
				this.LabelSoundOnOff.text = SettingsView.OFF;
			}
			
			this.LabelSoundOnOff.Commit();
		}
	}
}
