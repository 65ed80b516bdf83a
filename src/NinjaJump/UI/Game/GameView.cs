/*
 * Shows the in-game HUD from GameModel's static values: distance, high score, collected coins with
 * an icon beside them, the start countdown and the time-mode clock. OnStart fills in the high
 * score and adjusts the layout, and OnUpdate refreshes the labels. GameSceneController calls
 * UpdateTimerText, UpdateGameControlsUI and SetInfoUIsEnabled as the game moves between states.
 */
using System;
using SyroLio.UI;
using NinjaJump.UI.Game.Units.Edison;
using UnityEngine;
using NinjaJump.UI.Game.Controls;


namespace NinjaJump.UI.Game {
	
	public sealed class GameView : UIViewWithModel<GameModel> {
		
		[SerializeField]
		private BatteryView _battery;
		[SerializeField]
		private WrenchView _wrench;
		
		[SerializeField]
		public Transform MinHeight;
		
		[SerializeField]
		public Transform MaxHeight;
		
		[SerializeField]
		public Transform Left;
		
		[SerializeField]
		public Transform Right;

		[SerializeField]
		public GameObject PauseButton;
		
		[SerializeField]
		TextMesh LabelDistance;
		
		[SerializeField]
		TextMesh LabelHighScore;
		
		[SerializeField]
		TextMesh LabelCoins;
		
		[SerializeField]
		Transform CoinIcon;
		
		[SerializeField]
		public TextMesh TimerText;
		
		[SerializeField]
		public TextMesh TimeText;
		
		[SerializeField]
		public NotificationText NotificationText;
		
		[SerializeField]
		public GUIText _debugText;

		float test;
		
		/// <summary>
		/// High score as it was when the scene started. Once DistanceTravelled passes it, the label
		/// follows the live distance: with 120 stored, 130.6 metres shows "130 m".
		/// </summary>
		private int _oldHighScore;
		
		[SerializeField]
		private GameObject _gameInfoUIs;
		
		[SerializeField]
		private GameObject _buttonLeft;
		[SerializeField]
		private GameObject _buttonRight;
		[SerializeField]
		private GameObject _buttonDoubleJump;
		
		public void SetInfoUIsEnabled (bool isEnabled) {
			_gameInfoUIs.SetActive (isEnabled);
		}                                            
		
		protected override void OnStart () {
			
			string highScore = GameModel.GetHighScore () + " m";
			_oldHighScore = GameModel.GetHighScore ();
			LabelHighScore.text = highScore;

			
			_debugText.gameObject.SetActive (false);
			
			ScheduleUpdate (0.1f, true);
			
			// The clock text stays hidden outside time mode.
			if (GameModel.NinjaGameMode != GameMode.TimeMode) {
				TimeText.renderer.enabled = false;
			}
			
			// Without the remove-ads purchase, the info panel, the pause button and the clock are
			// moved 15 units down in their local space.
			if (IAPRegistry.PurchasedRemoveAdsIAP == false) {
				
				_gameInfoUIs.transform.Translate (new Vector3 (0,-15,0));
				PauseButton.transform.Translate (new Vector3 (0,-15,0));
				TimeText.transform.Translate (new Vector3 (0,-15,0));
			}
			
		}

		protected override void OnUpdate () {
			
			string distance = ((int)GameModel.DistanceTravelled).ToString () + " m";
			LabelDistance.text = distance;
			
			// The countdown is truncated, so 2.7 shows as "2".
			TimerText.text = ((int)GameModel.StartTimer).ToString ();

			UpdateCoinText ();
			
			if (GameModel.DistanceTravelled > _oldHighScore) {
				string highScore = ((int)GameModel.DistanceTravelled).ToString () + " m";
				LabelHighScore.text = highScore;
			}
			
		}

		private void UpdateCoinText () {
			LabelCoins.text = GameModel.CollectedCoins.ToString ();
			
			test += Time.deltaTime * 10;

			Vector3 pos = LabelCoins.transform.position;
			// Keeps the coin icon left of the count, 3 units further per character: "12345" places
			// it 6 + 15 = 21 units left of the label.
			pos.x -= 6 + LabelCoins.text.Length * 3;
			CoinIcon.transform.position = pos;
		}
		
		public void UpdateTimerText () {
			
			// Negative time is clamped to zero, so an expired clock reads 0:00; 125.4 seconds
			// gives 2 minutes and 5 seconds, shown as 2:05.
			float time = GameModel.TimeModeTimer;
			if (time < 0) {
				time = 0;
			}
			
			int minutes = Mathf.FloorToInt (time / 60F);
    		int seconds = Mathf.FloorToInt (time - minutes * 60);
			string timerText = string.Format("{0:0}:{1:00}", minutes, seconds);
			TimeText.text = timerText;
			
		}
		
		/// <summary>
		/// Appends to the debug text rather than replacing it, so each call adds another block with
		/// the high score, the profile texture, and the friend and non-friend results.
		/// </summary>
		private void DisplayUsersDebugResults () {

			_debugText.text += Environment.NewLine;
			
			_debugText.text += ("Your HighScore (" + GameModel.NinjaGameMode + ") = " + GameModel.GetHighScore ());
			_debugText.text += Environment.NewLine;
			
			_debugText.text += ("GameModel.UserProfileTexture = " + GameModel.UserProfileTexture);
			_debugText.text += Environment.NewLine;
			
			_debugText.text += "Friends Length = " + GameModel.UserResultsFriends.Count + Environment.NewLine;
			
			for (int i = 0; i < GameModel.UserResultsFriends.Count; i++) {
				_debugText.text += i + ".  " + GameModel.UserResultsFriends[i].Profile.userName + 
					" IsFriend = " + GameModel.UserResultsFriends[i].IsFriend + 
					", score =  " + GameModel.UserResultsFriends[i].Score +
					Environment.NewLine;
			}
			_debugText.text += Environment.NewLine;
			_debugText.text += "NOT Friends Length = " + GameModel.UserResultsNotFriends.Count + Environment.NewLine;
			for (int i = 0; i < GameModel.UserResultsNotFriends.Count; i++) {
				_debugText.text += i + ".  " + GameModel.UserResultsNotFriends[i].Profile.userName + "  IsFriend = " + 
					GameModel.UserResultsNotFriends[i].IsFriend + ", score =  " + 
					GameModel.UserResultsNotFriends[i].Score +
					Environment.NewLine;
			}

		}
		
		/// <summary>
		/// When the controls are hidden, all three buttons go. With tilt steering only the
		/// double-jump button shows, since left and right come from the accelerometer. Otherwise
		/// all three show.
		/// </summary>
		public void UpdateGameControlsUI (bool controlsVisble) {
			
			if (!controlsVisble) {
				_buttonLeft.SetActive (false);
				_buttonRight.SetActive (false);
				_buttonDoubleJump.SetActive (false);
			} else if (GameModel.ControlsAccelerometer) {
				_buttonLeft.SetActive (false);
				_buttonRight.SetActive (false);
				_buttonDoubleJump.SetActive (true);
			} else {
				_buttonLeft.SetActive (true);
				_buttonRight.SetActive (true);
				_buttonDoubleJump.SetActive (true);
			}
			
		}
		
		/// <summary>
		/// Has the same effect as SetInfoUIsEnabled.
		/// </summary>
		public void ShowStatsUI (bool isEnabled) {
			_gameInfoUIs.SetActive (isEnabled);
		}
		
	}
}
