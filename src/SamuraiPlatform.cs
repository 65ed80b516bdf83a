/*
 * Samurai platform. On contact with a vulnerable ninja, it damages the ninja, plays the attack
 * animation and a gong, and spawns a hit effect. Each frame it turns the samurai toward the ninja
 * by mirroring its x scale. OnStart caches the original x scale and the ninja, and removes the
 * samurai if the ninja is teleporting when the platform appears. The null checks on
 * _samuraiAnimation cover that removal.
 */
using NinjaJump.UI.Game.Units.Edison;
using UnityEngine;

public class SamuraiPlatform : InteractivePlatform
{
    private const string ATTACK = "Attack";

    [SerializeField]
    private Animation _samuraiAnimation;

    private GameObject _ninja;
    private NinjaController _ninjaController;

    private float _xScale;

    public override void OnNinjaCollision(NinjaController ninja)
    {
        Debug.Log("OnNinjaCollision Samurai!");

        if (ninja.Vulnerable())
        {
            if (_samuraiAnimation != null)
            {
                Debug.Log("Samurai Attack!");
                ninja.OnSamuraiCollision();
                _samuraiAnimation.Play(ATTACK);
                ninja.GameController.AudioController.PlayGong();
                NinjaJump.UI.Game.Effects.EffectsFactory.CreateSamuraiHit(transform.position);
            }
        }
    }

    public override void OnUpdate()
    {
        if (_ninjaController.Vulnerable())
        {
            if (_samuraiAnimation != null)
            {
                Vector3 scale = _samuraiAnimation.transform.localScale;
                // A ninja to the right keeps the original scale and one to the left mirrors it;
                // e.g. with _xScale 2 the samurai gets -2 when the ninja's x is smaller.
                if (_ninja.transform.position.x > transform.position.x)
                {
                    scale.x = _xScale;
                }
                else
                {
                    scale.x = -_xScale;
                }
                _samuraiAnimation.transform.localScale = scale;
            }
        }

    }

    public override void OnStart()
    {
        _xScale = _samuraiAnimation.transform.localScale.x;
        _ninja = FindObjectOfType<NinjaController>().gameObject;
        _ninjaController = _ninja.GetComponent<NinjaController>();
        if (_ninjaController.Model.PowerUp == PowerUpTypes.Teleport)
        {
            Destroy(_samuraiAnimation.gameObject);
        }
    }
}
