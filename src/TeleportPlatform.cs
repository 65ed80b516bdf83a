using NinjaJump.UI.Game.Units.Edison;
using UnityEngine;

public class TeleportPlatform : InteractivePlatform
{
    [SerializeField]
    private GameObject _teleportObject;

   

    /// <summary>
    /// Grants teleport; the check on the ninja's current power-up stops it being granted again
    /// during teleport.
    /// </summary>
    public override void OnNinjaCollision(NinjaController ninja)
    {
        bool activated = false;
        Debug.Log(" TeleportPlatform OnNinjaCollision");
        if ((ninja.CanPickUpPowerUps()) && (ninja.Model.PowerUp != PowerUpTypes.Teleport) && (!activated))
        {
            ninja.OnTeleportCollision();
            activated = true;
            _teleportObject.SetActive(false);
            Vector3 pickUpPos = transform.position;
            pickUpPos.y += 20f;
            ninja.GameController.AudioController.PlayPowerUp();
            NinjaJump.UI.Game.Effects.EffectsFactory.CreateTeleportStart(pickUpPos);
            NinjaJump.UI.Game.GameModel.CollectedAnObject = true;
        }
    }
}
