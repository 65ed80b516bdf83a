/*
 * Base for the ninja states: exposes the stored controller as NinjaController, which is null until
 * UnitState.OnStart runs, plus an empty collision hook.
 */
using NinjaJump.UI.Game.Obstacles;
using NinjaJump.UI.Game.Units.States;
using UnityEngine;

namespace NinjaJump.UI.Game.Units.Edison.States
{
	public abstract class NinjaState : UnitState
	{
		public NinjaState()
		{
		}
		
		public NinjaController NinjaController
        {
			get
            {
				return (NinjaController) Controller;
			}
		}

        public virtual void OnCollisionEffect(ObstacleController obstacle)
        {
        }
	}
}
