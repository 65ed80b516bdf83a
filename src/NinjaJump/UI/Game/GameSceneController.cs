/*
 * Runs the game scene. It starts the state machine and creates and wires the player ninja. On each
 * update, except while teleporting, it steers the ninja from tilt or from keys and screen presses
 * and kills a ninja that falls below GameModel.MinPlatformY. It also runs the time-mode clock and
 * pauses on Escape. Pausing applies GamePauseState and subscribes OnPauseClosed to the pop-up's
 * Closed event, which returns to GamePlayState and restores the controls and info UI.
 */
using SyroLio.Core;
using NinjaJump.UI.Game.States;
using NinjaJump.UI.Game.Units.Edison;
using NinjaJump.UI.Game.Units.Edison.States;
using NinjaJump.UI.Game.Units;
using NinjaJump.UI.Triggers;
using SyroLio.UI;
using UnityEngine;
using NinjaJump.UI.Game.Pause;


namespace NinjaJump.UI.Game {
	[AutoLoadTrigger]
	[UISceneName(SceneNames.Game)]
	public sealed class GameSceneController : SceneControllerWithViewAndModel<GameView, GameModel>, IStateMachineContainer {
		
		public readonly StateMachine StateMachine;

		[SerializeField]
		private GameView _gameView;

		[SerializeField]
		public GameAudioController AudioController;

		[SerializeField]
		private UserResultsVisualsController _userResults;
		
	
		private FingerGestures.SwipeDirection SwipeDirection;

		private PausePopUpController _pausePopup;

		public void Next (StateCommand previousState) {
		}

		public GameObject GameObject {
			get { return gameObject; }
		}

		public NinjaController Player {
			get;
			private set;
		}

		public GameView View {
			get { return _gameView; }
		}

		public GameSceneController () {
			StateMachine = new StateMachine(this);
		}
		
		private void OnEnable() {
			Debug.Log("Registering finger gesture events from C# script");   
			            // REGISTER FOR GESTURE EVENT(S) : DO IT ONLY ONCE !!!
			FingerGestures.OnFingerSwipe += FingerGestures_OnFingerSwipe;
		}
		
		/// <summary>
		/// Removes the handler added in OnEnable; the swipe event is static, so without this it
		/// would keep calling into this controller after it is disabled or destroyed.
		/// </summary>
		private void OnDisable() {
			FingerGestures.OnFingerSwipe -= FingerGestures_OnFingerSwipe;
		}

		/// <summary>
		/// Player is created and initialised before Model.Edison, the user results and the other
		/// setup steps read it; the game controls start hidden.
		/// </summary>
		protected override void OnStart () {
			StateMachine.ApplyState<GameInitializeState>(this);

			Player = UnitFactory.CreateInstance<NinjaController>();
			Player.Init(this);
			
			GameModel.Init ();
				
			Model.Edison = Player.Model;
			
			Player.Fly();
			
			NinjaInfoRegistry.Init ();
			
			_gameView.UpdateTimerText();
			
			_userResults.Init (Player.transform);
			
			_gameView.UpdateGameControlsUI (false);
		}

		private void FingerGestures_OnFingerSwipe(int fingerIndex, Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
		{
			
			// Remembers the swipe for 0.3 seconds: OnUpdate counts _swipeTimer down, and
			// UpdateButtonControls resets the direction to None once the timer drops below zero.
			SwipeDirection = direction;
			_swipeTimer = 0.3f;
		}


		private float speed = 6.0f;
		private Vector3 accel;
		
		/// <summary>
		/// Lerp weight per second for tilt smoothing: at 60 frames per second the weight is 5/60,
		/// about 0.083, so each frame closes about 8% of the gap to the new reading.
		/// </summary>
		float filter = 5.0f;

		float _swipeTimer = 0.0f;
		
		private void UpdateButtonControls () {
			if(_swipeTimer < 0.0f)
				SwipeDirection = FingerGestures.SwipeDirection.None;
			
			// Keys win over the mouse, and left wins over right. Input.mousePosition counts from
			// the bottom-left, so a held button steers only in the lower 70% of the screen. On a
			// 1000-pixel-wide screen a press at x 250 steers left, at 750 steers right, and at 500
			// clears the direction.
			if (Input.GetKey (KeyCode.LeftArrow) || Input.GetKey (KeyCode.A) || 
				(Input.GetMouseButton(0) && Input.mousePosition.x <= Screen.width*0.3  && Input.mousePosition.y <= Screen.height*0.7)) {
				Player.Model.SetPlayerHorizontalDirection (PlayerHorizontalDirection.Left);
				Player.ninjaView.SetLeft();
			} else if (Input.GetKey (KeyCode.RightArrow) || Input.GetKey (KeyCode.D) || 
			
				(Input.GetMouseButton(0) && Input.mousePosition.x >= Screen.width*0.7f && Input.mousePosition.y <= Screen.height*0.7)) {
				Player.Model.SetPlayerHorizontalDirection (PlayerHorizontalDirection.Right);
				Player.ninjaView.SetRight();
			} else {
				Player.Model.SetPlayerHorizontalDirection (PlayerHorizontalDirection.None);
			}

		}
		
		private void UpdateAccelerometerControls () {

			// Eases the kept reading toward the new one, so jitter in the tilt is smoothed out.
			accel = Vector3.Lerp(accel, Input.acceleration, filter*Time.deltaTime);

			// A dead zone of 0.10 on the x axis: a smoothed reading of 0.05 gives None, and 0.2
			// gives Right.
			if(accel.x > 0.10f)
			{
				Player.Model.SetPlayerHorizontalDirection (PlayerHorizontalDirection.Right);
				Player.ninjaView.SetRight();
			} else if(accel.x < -0.10f) {
				Player.Model.SetPlayerHorizontalDirection (PlayerHorizontalDirection.Left);
				Player.ninjaView.SetLeft();
			} else {
				Player.Model.SetPlayerHorizontalDirection (PlayerHorizontalDirection.None);
			}
			
			Debug.Log (accel);

		}

		protected override void OnUpdate () {
			_swipeTimer -= Time.deltaTime;
			
			// While teleporting, neither control method runs, so the horizontal direction keeps
			// whatever value was last set.
			if (Player.Model.PowerUp != PowerUpTypes.Teleport) {
				
				if (GameModel.ControlsAccelerometer) { 
					UpdateAccelerometerControls ();
				} else {
					UpdateButtonControls ();
				}
				
			}
			
			// Bounds Test
			if (Player.transform.position.y < GameModel.MinPlatformY && 
			    Player.Model.PowerUp != PowerUpTypes.Teleport && Player.Model.Alive) {
				
				Player.Die ();
				
			}
			
			// Time Mode
			if (GameModel.NinjaGameMode == GameMode.TimeMode && StateMachine.State is GamePlayState) {
				
				// Both clocks move only in GamePlayState, so pausing freezes them; TimeAlive
				// counts up for the achievement report while TimeModeTimer counts down.
				GameModel.TimeAlive += Time.deltaTime;
				GameModel.TimeModeTimer -= Time.deltaTime;
				
				_gameView.UpdateTimerText ();
				
				// Running out of time reports the seconds survived, truncated so that 59.8 becomes
				// 59, then shows the notice and kills the player.
				if (GameModel.TimeModeTimer < 0 && Player.Model.Alive) {
					GameCenter.ReportAchievementTimeModes ((int) GameModel.TimeAlive);
					_gameView.NotificationText.OnPlay ("Out Of Time!", 0.5f);
					Player.Die ();
				}
				
			}
			
			// Paused
			if (Input.GetKeyDown (KeyCode.Escape) && Player.Model.Alive && StateMachine.State is GamePlayState) {
				
				OnPause ();
				
			}
		}

		private void OnPause () {
			// The pop-up is opened once; if the game is already paused, only the controls and info
			// UI are hidden again.
			if(!(StateMachine.State is GamePauseState))
			{
				_gameView.PauseButton.SetActive (false);
				
				StateMachine.ApplyState<GamePauseState>(this);
				this.OpenPopUp<PausePopUpController>().Closed += OnPauseClosed;
				if (audio != null && GameModel.GetSoundEffectsVolume() != 0) {
					audio.Play();
				}
			}
			
			_gameView.UpdateGameControlsUI (false);
			_gameView.SetInfoUIsEnabled (false);
		}

		private void OnPauseClosed (UIPopUpController controller) {
			StateMachine.ApplyState<GamePlayState>(this);
			
			_gameView.PauseButton.SetActive (true);
			
			if (audio != null && GameModel.GetSoundEffectsVolume () != 0) {
				audio.Play();
			}
			
			_gameView.UpdateGameControlsUI (true);
			_gameView.SetInfoUIsEnabled (true);
		}

		/// <summary>
		/// Only raises the ninja's double-jump request, and only while the ninja is in
		/// NinjaAliveState.
		/// </summary>
		public void ButtonJump () {
			// Ninja Is Alive
			if (Player.StateMachine.State is NinjaAliveState) {
				
				Player.DoubleJumpRequest = true;
			}
		}
		
		public void OnNinjaFalling () {
			AudioController.PlayGameOverSound ();
			StateMachine.ApplyState<GameEdisonFallingState> (this);
		}

		public void PlayNinjaSound () {
			AudioController.PlayGameOverSound ();
		}
		
		public void OnGameFinish () {
			_gameView.UpdateGameControlsUI (false);
			StateMachine.ApplyState<GameFinishState>(this);
			_gameView.SetInfoUIsEnabled (false);
		}

		public void DisableCountdownTimer () {
			_gameView.TimerText.renderer.enabled = false;
			_gameView.UpdateGameControlsUI (true);
		}

		public void SetPauseButtonEnabled (bool isEnabled) {
			_gameView.PauseButton.SetActive (isEnabled);
		}
	}
}
