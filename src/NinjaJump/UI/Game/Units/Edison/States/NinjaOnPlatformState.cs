/*
 * Holds the ninja on a platform for the length of a landing clip. OnStart picks the small or large
 * clip, shows the platform shadow, stops the body and makes it kinematic, snaps its y to
 * CollidedPlatformY and plays the landing sound. Once the clip stops, OnUpdate calls
 * PlatformJumpEnd.
 */
using SyroLio.Core;
using NinjaJump.UI.Game.Obstacles;
using NinjaJump.UI.Game.Units.States;
using UnityEngine;
using NinjaJump.UI.Game.Units.Edison.States;

namespace NinjaJump.UI.Game.Units.Edison.States
{
    public sealed class NinjaOnPlatformState : NinjaState
    {
        public NinjaOnPlatformState()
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
            NinjaController.ninjaView.PlayAnimationPlatform(NinjaController.Model.SmallLandingSpace);
            NinjaController.ninjaView.SetPlatformShadowEffectEnabled(true);

            rigidbody.useGravity = false;
            rigidbody.velocity = Vector3.zero;
            // Being kinematic also blocks air jumps in NinjaAliveState until its OnStart makes the
            // body dynamic again.
            rigidbody.isKinematic = true;

            Vector3 position = transform.position;
            position.y = NinjaController.Model.CollidedPlatformY;
            transform.position = position;

            NinjaController.GameController.AudioController.PlayJumpLand();
        }

        protected override void OnUpdate()
        {
            if (!NinjaController.ninjaView.FBX.isPlaying)
            {
                NinjaController.PlatformJumpEnd();
            }
        }
    }
}
