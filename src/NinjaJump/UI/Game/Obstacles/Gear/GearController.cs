/*
 * On ninja contact, it adds 0.25 health, respawns, plays the gear hit sound and triggers the
 * ninja's collision effect.
 */
using UnityEngine;
using NinjaJump.UI.Game.Units.Edison;


namespace NinjaJump.UI.Game.Obstacles.Gear { 
	
	 public class GearController : ObstacleController {
		
		protected override void DoCollision (NinjaController edison) {
			edison.Model.Health += 0.25f;
			
			Respawn ();
			
			SoundManager.Instance.PlayEffect (SoundEffect.HitGear);
			
			edison.OnCollisionEffect(this);
		}
		
	}
}
