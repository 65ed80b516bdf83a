/*
 * On ninja contact, it adds 0.25 fuel, respawns, plays the light bulb hit sound and triggers the
 * ninja's collision effect.
 */
using UnityEngine;
using NinjaJump.UI.Game.Units.Edison;

namespace NinjaJump.UI.Game.Obstacles.LightBulb {
	
	public sealed class LightBulbController : ObstacleController {

		protected override void DoCollision (NinjaController edison) {
			
			edison.Model.Fuel += 0.25f;

			Respawn ();
			
			SoundManager.Instance.PlayEffect (SoundEffect.HitLightBulb);
			
			edison.OnCollisionEffect(this);
			
		}
		
	}
}
