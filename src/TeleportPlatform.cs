/*
 * Puts the ninja into teleport mode on contact through OnTeleportCollision. It then hides the
 * teleport object, plays the power-up sound, spawns a start effect 20 units above the platform and
 * marks an object as collected.
 */
using NinjaJump.UI.Game.Units.Edison;
using UnityEngine;

public class TeleportPlatform : InteractivePlatform
{
    [SerializeField]
    private GameObject _teleportObject;
    /// <summary>
    /// Per instance; a new child created by BasePlatform starts with it false again.
    /// </summary>
    bool _activated = false;

   

    /// <summary>
    /// Grants teleport once per platform, tracked with _activated, and not while the ninja is
    /// already teleporting.
    /// </summary>
    public override void OnNinjaCollision(NinjaController ninja)
    {
        Debug.Log(" TeleportPlatform OnNinjaCollision");
        if ((ninja.CanPickUpPowerUps()) && (ninja.Model.PowerUp != PowerUpTypes.Teleport) && (!_activated))
        {
            ninja.OnTeleportCollision();
            _activated = true;
            _teleportObject.SetActive(false);
            Vector3 pickUpPos = transform.position;
            pickUpPos.y += 20f;
            ninja.GameController.AudioController.PlayPowerUp();
            NinjaJump.UI.Game.Effects.EffectsFactory.CreateTeleportStart(pickUpPos);
            NinjaJump.UI.Game.GameModel.CollectedAnObject = true;
        }
    }
}
