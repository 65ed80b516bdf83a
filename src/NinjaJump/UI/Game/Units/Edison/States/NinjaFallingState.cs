/*
 * Sends the ninja down after a fatal hit. Entering clears any pending double-jump request and
 * plays the die sound, and every update then forces a downward speed of 200 and a spin about z.
 */
using NinjaJump.UI.Game.Obstacles;
using NinjaJump.UI.Game.Units.States;
using UnityEngine;
using NinjaJump.UI.Game.Units.Edison.States;
using SyroLio.Core;

namespace NinjaJump.UI.Game.Units.Edison.States
{
	public sealed class NinjaFallingState : NinjaState
	{
		public NinjaFallingState()
		{
            if (NinjaController != null)
            {
                NinjaController.DoubleJumpRequest = false;
            }
        }

        protected override void OnStart(object[] args)
        {
            base.OnStart(args);
            NinjaController.DoubleJumpRequest = false;

            MonoSingleton<SoundManager>.Instance.PlayEffect(SoundEffect.UnitDie);
        }

        protected override void OnUpdate()
		{
			CachedTransform.rigidbody.velocity = new Vector3(0, -200, 0);
			CachedTransform.rigidbody.angularVelocity = new Vector3(0, 0, -200);
		}
	}
}
