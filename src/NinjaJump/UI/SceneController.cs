/*
 * Base scene controller: after base initialization it looks for a tk2dUIManager in the scene and,
 * if none is found, adds one on a new GameObject.
 */
using UnityEngine;
using SyroLio.UI;

namespace NinjaJump.UI
{
	public class SceneController : UISceneController
	{
		protected override void OnStart (object[] args)
		{

		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			var tk2dManager = (tk2dUIManager)FindObjectOfType(typeof(tk2dUIManager));
			if (tk2dManager == null) {
				var go = new GameObject("tk2dUIManager");
				tk2dManager = go.AddComponent<tk2dUIManager>();
			}
		}
	}
}
