/*
 * A UIView that runs its private ScaleBackground step once from its start hook and holds a _target
 * transform set in the editor.
 */
using UnityEngine;
using SyroLio.UI;

namespace NinjaJump.UI.Menu
{
	public sealed class MoveElementIphone5 : UIView
	{
		[SerializeField]
		private Transform _target;
		
		protected override void OnStart ()
		{
			ScaleBackground();
		}
		
		private void ScaleBackground()
		{
		}
		

	}
}
