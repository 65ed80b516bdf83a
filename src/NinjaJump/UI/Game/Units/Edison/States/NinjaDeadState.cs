/*
 * Plays the ninja's death. OnStart launches the body with a plain jump velocity, marks the model
 * not alive, starts the FallFront clip and turns off this object's collider so nothing else
 * collides with it. While the body is not kinematic, each update forces a downward speed of 200
 * and a spin about z. The transform also tilts 30 degrees per second about x.
 */
using NinjaJump.UI.Game.Obstacles;
using NinjaJump.UI.Game.Units.States;
using UnityEngine;
using NinjaJump.UI.Game.Units.Edison.States;

namespace NinjaJump.UI.Game.Units.Edison.States
{
	public sealed class NinjaDeadState : NinjaState
	{
		public NinjaDeadState()
		{
		}
		
		protected override void OnStart(object[] args)
		{
            base.OnStart(args);
			NinjaController.ninjaView.SetPlatformShadowEffectEnabled(false);
            CachedTransform.rigidbody.isKinematic = false;
            if (NinjaController.Model.PowerUp != PowerUpTypes.Teleport)
            {
                CachedTransform.rigidbody.useGravity = true;
            }

            Vector3 jumpVelocity = Vector3.zero;
            jumpVelocity.y = NinjaController.Model.GetJumpVelocity();
            rigidbody.isKinematic = false;
            rigidbody.velocity = jumpVelocity;

            NinjaController.Model.Alive = false;

            NinjaController.ninjaView.FBX.Play("FallFront");
            collider.enabled = false;
		}
        protected override void OnUpdate()
        {
            if (!rigidbody.isKinematic)
            {
                CachedTransform.rigidbody.velocity = new Vector3(0, -200, 0);
                CachedTransform.rigidbody.angularVelocity = new Vector3(0, 0, -200);
            }


            CachedTransform.transform.Rotate(new Vector3(30f * Time.deltaTime, 0f, 0f));
        }
    }
}
