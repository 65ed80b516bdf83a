using UnityEngine;

namespace SyroLio.Core
{
    /// <summary>
    /// Owner of a StateMachine: the states are added to its GameObject.
    /// </summary>
    public interface IStateMachineContainer
    {
        GameObject GameObject { get; }

        void Next(StateCommand previousState);
    }
}
