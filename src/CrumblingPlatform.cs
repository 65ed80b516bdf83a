/*
 * Removes a platform a short time after the ninja stands on it, disabling the parent's collider
 * and spawning a petal effect.
 */
using NinjaJump.UI.Game.Units.Edison;
using NinjaJump.UI.Game.Units.Edison.States;
using UnityEngine;

public class CrumblingPlatform : InteractivePlatform
{
    private bool _crumbling;
    private float _timer;

    public override void OnNinjaCollision(NinjaController ninja)
    {
        // Crumbling only starts while the ninja is in NinjaOnPlatformState and can pick up
        // power-ups.
        if ((ninja.CanPickUpPowerUps()) && (ninja.StateMachine.State is NinjaOnPlatformState))
        {
            _crumbling = true;
        }
    }

    public override void OnUpdate()
    {
        if(_crumbling)
        {
            _timer += Time.deltaTime;
            // Once set, _crumbling stays true, so the platform goes after more than 0.3 seconds of
            // accumulated frame time.
            if(_timer > 0.3f)
            {
               transform.parent.gameObject.collider.enabled = false;
               NinjaJump.UI.Game.Effects.EffectsFactory.CreatePetals(transform.position);
                Destroy(gameObject);
            }
        }
    }
}
