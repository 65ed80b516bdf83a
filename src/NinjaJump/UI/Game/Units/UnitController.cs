/*
 * Base for unit controllers. It builds a StateMachine owned by this instance at construction,
 * exposes the serialized view and the GameObject, and leaves Fly and Die to subclasses; Next does
 * nothing.
 */
using SyroLio.Core;
using UnityEngine;

namespace NinjaJump.UI.Game.Units
{
    public abstract class UnitController : MonoScheduledBehaviour, IStateMachineContainer
    {
        public readonly StateMachine StateMachine;

        [SerializeField]
        private UnitView _view;

        public UnitController()
        {
            StateMachine = new StateMachine(this);
        }

        public UnitView View
        {
            get { return _view; }
        }

        public void Next(StateCommand previousState)
        {
        }

        public GameObject GameObject
        {
            get { return gameObject; }
        }

        public abstract void Fly();
        public abstract void Die();
    }
}
