/*
 * On start, asks the linked menu controller to redraw the sound indicator without animating it.
 */
using UnityEngine;
using NinjaJump.UI.Menu;

public class SoundUIHelper : MonoBehaviour
{
	[SerializeField]
	private MenuStartScreenController _sceneController;
	
	private void Start ()
	{
		this._sceneController.UpdateSoundView(false);
	}
	
	private void Update ()
	{
	
	}
}
