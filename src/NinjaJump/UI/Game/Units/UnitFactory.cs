/*
 * Creates units from prefabs. A static map ties each controller type to a Resources path, and
 * CreateInstance loads and instantiates that prefab, names the copy after the type and returns its
 * component of that type.
 */
using System;
using System.Collections.Generic;
using SyroLio.Core;
using SyroLio.UI;
using NinjaJump.UI.Game.Obstacles;
using NinjaJump.UI.Game.Platforms;
using NinjaJump.UI.Game.Units.Edison;
using UnityEngine;
using Object = UnityEngine.Object;

namespace NinjaJump.UI.Game.Units
{
    public static class UnitFactory
    {
        private static Dictionary<Type, string> _prefabTypeToPrefabMapping;

        static UnitFactory()
        {
            _prefabTypeToPrefabMapping = new Dictionary<Type, string>();

            _prefabTypeToPrefabMapping.Add(typeof(NinjaController), "Prefabs/UI/Units/Ninja");
        }

        public static T CreateInstance<T>() where T : UnitController
        {
            // Only NinjaController is registered, so any other type throws KeyNotFoundException
            // here.
            string prefabPath = _prefabTypeToPrefabMapping[typeof(T)];
            GameObject go = (GameObject) Object.Instantiate(Resources.Load(prefabPath));
            go.name = typeof(T).Name;
            return go.GetComponent<T>();
        }
    }
}
