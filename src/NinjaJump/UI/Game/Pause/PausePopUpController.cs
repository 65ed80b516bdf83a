/*
 * While open, it slows game time almost to a stop and restores normal speed when its resources are
 * released. Its buttons switch between accelerometer and swipe controls and show which is on, or
 * load the menu or the game scene.
 */
using SyroLio.UI;
using NinjaJump.UI.Menu;
using UnityEngine;

namespace NinjaJump.UI.Game.Pause {
	
	public sealed class PausePopUpController : UIPopUpController {
		
		[SerializeField]
		private Renderer _accelerometerOn;
		
		[SerializeField]
		private Renderer _swipeOn;
		
		protected override void OnStart () {
			UpdateControlsButtonUI ();
			
			// A scale of 0.0001 turns a 1/60-second frame into under two millionths of a second.
			Time.timeScale = 0.0001f;
		}
		
		private void UpdateControlsButtonUI () {
			_accelerometerOn.enabled = (GameModel.ControlsAccelerometer);
			_swipeOn.enabled = !(GameModel.ControlsAccelerometer);
		}
		
		protected override void OnReleaseResources () {
			Time.timeScale = 1;
			
			base.OnReleaseResources ();
		}
		
		private void OnMainMenu () {
			this.LoadScene<MenuStartScreenController>();
		}
		
		private void OnReplay () {
			this.LoadScene<GameSceneController>();
		}
		
		private void OnSetUseAccellerometer () {
			GameModel.ControlsAccelerometer = true;
			
			UpdateControlsButtonUI ();
		}
		
		private void OnSetUseSwipe () {
			GameModel.ControlsAccelerometer = false;
			
			UpdateControlsButtonUI ();
		}
		
	}
}
