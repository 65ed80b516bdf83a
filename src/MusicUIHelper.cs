/*
 * On start, asks the linked menu controller to redraw the music indicator without animating it.
 */
using UnityEngine;
using NinjaJump.UI.Menu;

public class MusicUIHelper : MonoBehaviour
{
	[SerializeField]
	private MenuStartScreenController _sceneController;
	
	private void Start ()
	{
		this._sceneController.UpdateMusicView(false);
	}
	
	private void Update ()
	{
	
	}
}
