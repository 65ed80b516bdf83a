/*
 * An obstacle that ignores ninja collisions and only moves and respawns through the base class.
 */
using UnityEngine;
using NinjaJump.UI.Game.Units.Edison;

namespace NinjaJump.UI.Game.Obstacles.Bat {
	
	public sealed class BatController : ObstacleController {

		protected override void DoCollision (NinjaController edison) {
		}
		
	}
}
