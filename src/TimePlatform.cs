/*
 * Adds GameModel.TimeBonus to the time-mode timer when a ninja that is not teleporting touches the
 * platform. It hides the time object, plays a sound and shows a "Time Added!" notification.
 */
using UnityEngine;
using NinjaJump.UI.Game.Units.Edison;
using SyroLio.UI;

public class TimePlatform : InteractivePlatform
{
    [SerializeField]
    GameObject _timeObject;
    /// <summary>
    /// Set on first pickup, so trigger contacts repeated on every physics step do not add the bonus
    /// again.
    /// </summary>
    bool _activatedBonus = false;
    public override void OnNinjaCollision(NinjaController ninja)
    {
        Debug.Log(" TimePlatform OnNinjaCollision");
        if ((ninja.CanPickUpPowerUps()) && (ninja.Model.PowerUp != PowerUpTypes.Teleport) && (!_activatedBonus))
        {
            _activatedBonus = true;
            _timeObject.SetActive(false);
            Vector3 pickUpPos = transform.position;
            pickUpPos.y += 20f;
            ninja.GameController.AudioController.PlayTimePowerUp();
            NinjaJump.UI.Game.GameModel.TimeModeTimer += NinjaJump.UI.Game.GameModel.TimeBonus;
            NinjaJump.UI.Game.GameModel.CollectedAnObject = true;
            ninja.GameController.View.NotificationText.OnPlay("Time Added!", 1f);
        }
    }
}
