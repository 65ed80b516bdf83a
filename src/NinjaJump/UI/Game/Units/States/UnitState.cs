/*
 * Stores the unit's controller from the first start argument, so every state must be started with
 * the controller at args[0].
 */
using SyroLio.Core;

namespace NinjaJump.UI.Game.Units.States
{
	public abstract class UnitState : StateCommand
	{
		public UnitState()
		{
		}
		
		protected UnitController Controller
         {
             get;
             private set;
         }

		protected override void OnStart(object[] args)
		{
			base.OnStart(args);
			
			Controller = (UnitController) args[0];
		}
	}
}
