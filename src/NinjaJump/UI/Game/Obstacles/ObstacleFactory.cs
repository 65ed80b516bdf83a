/*
 * Creates obstacles from prefabs under Resources. Each controller type maps to a path in the
 * obstacles folder named after its ObstacleType. CreateInstance loads and instantiates that
 * prefab, names the copy after the type, and returns its controller component.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using NinjaJump.UI.Game.Units.Edison;
using NinjaJump.UI.Game.Obstacles.Gear;
using NinjaJump.UI.Game.Obstacles.LightBulb;
using NinjaJump.UI.Game.Obstacles.Bat;
using System.IO;
using NinjaJump.Domain;

namespace NinjaJump.UI.Game.Obstacles { 
	internal static class ObstacleFactory {
		
		private const string OBSTACLES_PATH = "Prefabs/UI/Obstacles/";
		
		private static Dictionary<Type, string> _prefabTypeToPrefabMapping;
		
		/// <summary>
		/// The static constructor fills the map once, before the first CreateInstance call, with
		/// four controller types.
		/// </summary>
		static ObstacleFactory () {
			_prefabTypeToPrefabMapping = new Dictionary<Type, string> ();
			
			_prefabTypeToPrefabMapping.Add (typeof (BatController), Path.Combine(OBSTACLES_PATH, ObstacleType.Bat.ToString()));
			_prefabTypeToPrefabMapping.Add (typeof (GearController), Path.Combine(OBSTACLES_PATH, ObstacleType.Gear.ToString()));
			_prefabTypeToPrefabMapping.Add (typeof (LightBulbController), Path.Combine(OBSTACLES_PATH, ObstacleType.LightBulb.ToString()));
			_prefabTypeToPrefabMapping.Add (typeof (MineController), Path.Combine(OBSTACLES_PATH, ObstacleType.Mine.ToString()));
			
		}
		
		public static T CreateInstance<T> () where T : ObstacleController {
			// A type missing from the map makes the indexer throw KeyNotFoundException.
			string path = _prefabTypeToPrefabMapping[typeof(T)];
			GameObject go = (GameObject) GameObject.Instantiate(Resources.Load(path));
			go.name = typeof (T).Name;
			return go.GetComponent<T> ();
		}
		
	}
}
