using SyroLio.Core;
using UnityEngine;

namespace NinjaJump
{
    /// <summary>
    /// The app itself, kept across scenes: its state machine tells whether the app is ready.
    /// </summary>
    public sealed class AppController : MonoSingleton<AppController>, IStateMachineContainer
    {
        public readonly StateMachine StateMachine;

        public AppController()
        {
            StateMachine = new StateMachine(this);
        }

        public GameObject GameObject
        {
            get { return gameObject; }
        }

        public void Next(StateCommand previousState)
        {
        }
    }
}
