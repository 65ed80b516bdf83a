/*
 * Base for platform behaviours: Unity's Start and Update forward to the virtual OnStart and
 * OnUpdate, and BasePlatform calls OnNinjaCollision on contact.
 */
using NinjaJump.UI.Game.Units.Edison;
using UnityEngine;

public class InteractivePlatform : MonoBehaviour
{
	private void Start ()
	{
        OnStart();
	}

    private void Update()
    {
        OnUpdate();
    }

    public virtual void OnUpdate()
    {
    }


    public virtual void OnStart()
    {

    }

    public virtual void OnNinjaCollision(NinjaController ninja)
    {

    }
}
