/*
 * Base view that holds the unit's animated model.
 */
using SyroLio.UI;
using UnityEngine;

namespace NinjaJump.UI.Game.Units
{
    public class UnitView : MGComponent
    {
        /**
         * FBX of this unit ie. 3D model.
         */
        [SerializeField]
        private Animation _fbx;

        public Animation FBX
        {
            get { return _fbx; }
            // Assigning a model deactivates the previous one's GameObject, even when the same
            // model is assigned again.
            set
            {
                if (_fbx != null)
                {
                    _fbx.gameObject.SetActive(false);
                }

                _fbx = value;
            }
        }
    }
}
