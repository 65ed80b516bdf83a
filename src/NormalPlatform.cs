/*
 * On start, widens the parent BasePlatform's BoxCollider to _colliderWidth; when _isSmall is set,
 * it marks the parent small so that landings on it count as small.
 */
using UnityEngine;

public class NormalPlatform : InteractivePlatform
{
    [SerializeField]
    private bool _isSmall;

    [SerializeField]
    private float _colliderWidth = 24.58f;



    public override void OnStart()
    {
        BoxCollider platform = transform.parent.gameObject.GetComponent<BoxCollider>();
        platform.size = new Vector3(_colliderWidth, platform.size.y, platform.size.z);
        if (_isSmall)
        {
            transform.parent.gameObject.GetComponent<NinjaJump.UI.Game.Platforms.BasePlatform>().SetSmall();
        }
    }
}
