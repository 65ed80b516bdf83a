/*
 * Creates pop-ups from a static table that maps each UIPopUpController type to a Resources prefab
 * path. The table is built once. CreateInstance loads and instantiates the prefab for T, then
 * returns that clone's T component.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SyroLio.UI;
using NinjaJump.UI.Game.Finish;
using NinjaJump.UI.Game.Pause;
using NinjaJump.UI.JetPackStore;
using Object = UnityEngine.Object;

namespace NinjaJump.UI
{
	public sealed class PopUpFactory : IPopUpFactory
	{
		private static Dictionary<Type, string> _typeToPrefab;
		
		static PopUpFactory()
		{ 
			_typeToPrefab = new Dictionary<Type, string>();
			// Each type may appear only once; a duplicate key makes Add throw, which fails the
			// static constructor and leaves the class unusable through
			// TypeInitializationException.
			_typeToPrefab.Add(typeof(FinishPopUpController), "Prefabs/UI/PopUp/FinishPopUp");
			_typeToPrefab.Add(typeof(PausePopUpController), "Prefabs/UI/PopUp/PausePopUp");
			_typeToPrefab.Add(typeof(NoCoinsPopUpController), "Prefabs/UI/PopUp/NoCoinsPopUp");
			_typeToPrefab.Add(typeof(JetPackPurchasedPopUpController), "Prefabs/UI/PopUp/JetPackPurchasedPopUp");
			_typeToPrefab.Add(typeof(IAPPopUpController), "Prefabs/UI/PopUp/IAPPopUp");
		}
		
		public T CreateInstance<T>(UIController parentController) where T : UIPopUpController
		{
			// Types missing from the table fail here with a message naming the type, before any
			// Resources.Load.
			if (_typeToPrefab.ContainsKey(typeof(T)) == false) {
				throw new Exception(string.Format("PopUp Type {0} does not have mapped prefab", typeof(T)));
			}
			
			var go = (GameObject)Object.Instantiate(Resources.Load(_typeToPrefab[typeof(T)]));
            // GetComponent returns null when the prefab has no T component.
            var instance = go.GetComponent<T>();
            return instance;
		}
		
	}
}
