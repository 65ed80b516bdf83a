/*
 * Moves the parent platform back and forth between two waypoints placed 10 units to either side of
 * its starting position, after widening the parent's BoxCollider to _colliderWidth.
 */
using UnityEngine;

public class HorizontalMovingPlatform : InteractivePlatform
{
    [SerializeField]
    private bool _isSmall;

    private Vector3[] _waypoints;

    private int _targetWaypoint;

    [SerializeField]
    private float _colliderWidth = 24.58f;


    public override void OnStart()
    {
        BoxCollider platform = transform.parent.gameObject.GetComponent<BoxCollider>();
        platform.size = new Vector3(_colliderWidth, platform.size.y, platform.size.z);
        _waypoints = new Vector3[2];
        _waypoints[0] = transform.parent.position;
        _waypoints[1] = transform.parent.position;
        // The waypoints are fixed at start; a parent at x=50 gets waypoints at x=40 and x=60.
        _waypoints[1].x += 10f;
        _waypoints[0].x -= 10f;

        // _targetWaypoint defaults to 0, so this gives an even chance of starting in either
        // direction.
        if(Random.value > .5f)
        {
            _targetWaypoint = 1;
        }
    }

    public override void OnUpdate()
    {
        transform.parent.position = Vector3.MoveTowards(transform.parent.position, _waypoints[_targetWaypoint], Time.deltaTime * 12f);

        // At 12 units per second the target flips once the platform is within 1 unit of it, before
        // MoveTowards lands on it exactly.
        if(Vector3.Distance(transform.parent.position, _waypoints[_targetWaypoint]) < 1f)
        {
            if (_targetWaypoint == 0)
                _targetWaypoint = 1;
            else
                _targetWaypoint = 0;
        }
    }
}
