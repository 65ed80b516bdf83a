/*
 * Holds a controller's start until the app state machine reaches AppReadyState. If the app is
 * already ready, it finishes at once. Otherwise it listens for state changes and applies
 * AppInitializeState, passing the AppController.
 */
using SyroLio.Core;
using SyroLio.UI;

namespace NinjaJump.UI.Triggers
{
	public sealed class AutoLoadTriggerAttribute : UIControllerTriggerAttribute {
		public override void OnControllerStart(UIController controller) {
			if (MonoSingleton<AppController>.Instance.StateMachine.State is App.States.AppReadyState) {
				this.FinishTrigger();
			}
			else {
				// The handler is subscribed before the state is applied, so a change to ready
				// during ApplyState is still caught.
				MonoSingleton<AppController>.Instance.StateMachine.Changed +=this.OnStateChanged;
				
				MonoSingleton<AppController>.Instance.StateMachine.ApplyState<App.States.AppInitializeState>(new object[]{ 
					MonoSingleton<AppController>.Instance
				});
			}
		}
		
		private void OnStateChanged(StateMachine stateMachine) {
			if (stateMachine.State is App.States.AppReadyState) {
				// The handler unsubscribes first, so a later ready state cannot finish the trigger
				// twice.
				MonoSingleton<AppController>.Instance.StateMachine.Changed -= this.OnStateChanged;
				this.FinishTrigger();
			}
		}
	}
}
