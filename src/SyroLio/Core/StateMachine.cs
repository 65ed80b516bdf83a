using System;
using UnityEngine;

namespace SyroLio.Core
{
    /// <summary>
    /// Holds one state at a time on the container's GameObject. Applying a state destroys the
    /// previous one and raises Changed.
    /// </summary>
    public class StateMachine
    {
        private readonly IStateMachineContainer _container;

        public event Action<StateMachine> Changed;

        public StateMachine(IStateMachineContainer container)
        {
            _container = container;
        }

        public StateCommand State { get; private set; }

        public T ApplyState<T>(params object[] args) where T : StateCommand
        {
            if (State != null)
            {
                UnityEngine.Object.Destroy(State);
            }

            T state = MonoCommand.Attach<T>(_container.GameObject, args);
            state.Container = _container;
            State = state;

            if (Changed != null)
            {
                Changed(this);
            }
            return state;
        }
    }
}
