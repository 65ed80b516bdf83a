/*
 * Grants the high-jump power-up when the ninja touches the platform, then hides the pickup, plays
 * a sound and spawns an effect 10 units above the platform.
 */
using NinjaJump.UI.Game.Units.Edison;
using UnityEngine;

public class HighJumpPlatform : InteractivePlatform
{
    [SerializeField]
    private GameObject _pickUp;

    public override void OnNinjaCollision(NinjaController ninja)
    {
        // activeSelf acts as the collected flag, so repeated trigger contacts grant the power-up
        // only once.
        if ((ninja.CanPickUpPowerUps()) && (_pickUp.activeSelf))
        {
            ninja.SetJumpHighPowerUp();
            _pickUp.SetActive(false);
            Vector3 pickUpPos = transform.position;
            pickUpPos.y += 10f;
            ninja.GameController.AudioController.PlayPowerUp();
            NinjaJump.UI.Game.Effects.EffectsFactory.CreateTallJumpsPickup(pickUpPos);
            NinjaJump.UI.Game.GameModel.CollectedAnObject = true;
        }

    }
}
