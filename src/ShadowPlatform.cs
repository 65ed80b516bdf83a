/*
 * Grants the shadow power-up when a ninja that can pick up power-ups touches the platform while
 * the pickup is still shown. It then hides the pickup, plays a sound and spawns an effect 20 units
 * above the platform.
 */
using NinjaJump.UI.Game.Units.Edison;
using UnityEngine;

public class ShadowPlatform : InteractivePlatform
{
    [SerializeField]
    private GameObject _pickUp;

    public override void OnNinjaCollision(NinjaController ninja)
    {
        Debug.Log(" ShadowPlatform OnNinjaCollision");
        // activeSelf acts as the collected flag, so repeated trigger contacts grant the power-up
        // only once.
        if (ninja.CanPickUpPowerUps() && _pickUp.activeSelf)
        {
            ninja.SetShadowPowerUp();
            _pickUp.SetActive(false);
            Vector3 pickUpPos = transform.position;
            pickUpPos.y += 20f;
            ninja.GameController.AudioController.PlayPowerUp();
            NinjaJump.UI.Game.Effects.EffectsFactory.CreateTeleportStart(pickUpPos);
            NinjaJump.UI.Game.GameModel.CollectedAnObject = true;
        }
    }
}
