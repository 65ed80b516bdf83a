/*
 * Base for obstacles that scroll left each frame at the speed Handler gives for them and respawn
 * once their local x drops below -200. Entering a trigger calls the subclass's DoCollision, but
 * only for colliders carrying a NinjaController.
 */
using UnityEngine;
using NinjaJump.Domain;
using NinjaJump.UI.Game.Units.Edison;
using System;

namespace NinjaJump.UI.Game.Obstacles {
	public abstract class ObstacleController : MonoBehaviour {
		
		public ObstacleHandler Handler;
		
		private void OnTriggerEnter (Collider collider) {
			NinjaController ninja = collider.GetComponent<NinjaController>();
			
			if (ninja != null) {
				DoCollision(ninja);
			}
		}
		
		protected abstract void DoCollision (NinjaController edison);
		
		protected void Start () {
			
		}
		
		protected virtual void Respawn () {
			// Respawn
			Vector3 pos = Vector3.zero;
			// The new spot has y from 0 to 300 and x from 200 to 700.
			pos.y = UnityEngine.Random.Range (pos.y, 300);
			pos.x += UnityEngine.Random.value * 500 + 200;
			transform.position = pos;
		}
		
		protected void Update () {
			
			transform.Translate (new Vector3 (
				-Handler.GetObstacleSpeed (this) * Time.deltaTime, 0,0));
			
			if (BehindEdison ()) {
				
				Respawn ();
			}
		}
		
		private bool BehindEdison () {
			if (transform.localPosition.x < -200)
				return true;
			return false;
		}
		
	}

}
