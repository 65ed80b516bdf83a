namespace SyroLio.Core
{
    /// <summary>
    /// A command that is one state of a StateMachine. Finishing it tells the machine's container.
    /// </summary>
    public abstract class StateCommand : MonoCommand
    {
        internal IStateMachineContainer Container;

        protected override void FinishCommand(bool success)
        {
            base.FinishCommand(success);
            Container.Next(this);
        }
    }
}
