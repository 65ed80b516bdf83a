/*
 * Holds one list of chance segments for each kind of platform, power-up or bonus, and answers what
 * chance each kind has at the player's current distance. Every getter goes through GetChance,
 * which reads GameModel.DistanceTravelled. Their results therefore change as the run progresses
 * without any update call on this object.
 */
using System.Collections.Generic;
using UnityEngine;


namespace NinjaJump.UI.Game {

	public class GameSegment  {
		
		public List<ChanceSegment> TeleportChanceSegments;
		public List<ChanceSegment> TallJumpsPowerUpChanceSegments;
		public List<ChanceSegment> ShadowPowerUpChanceSegments;
		
		public List<ChanceSegment> CrumblingChanceSegments;
		public List<ChanceSegment> CoinsChanceSegments;
		public List<ChanceSegment> SimpleSmallChanceSegments;
		public List<ChanceSegment> SmallChanceSegments;
		public List<ChanceSegment> YellowLightChanceSegments;
		public List<ChanceSegment> NormalChanceSegments;
		public List<ChanceSegment> SamuraiChanceSegments;
		public List<ChanceSegment> SpecialPlatformsChanceSegments;
		public List<ChanceSegment> HorizontalMovingChanceSegments;
		public List<ChanceSegment> TimeBonusChanceSegments;
		
		/// <summary>
		/// Parameters are stored in the fields of the same name, so callers must pass them in this
		/// order. The lists are kept by reference, so later changes the caller makes to them show
		/// up here.
		/// </summary>
		public GameSegment (List<ChanceSegment> TeleportChanceSegments, 	
		List<ChanceSegment>  TallJumpsPowerUpChanceSegments,				 
		List<ChanceSegment> ShadowPowerUpChanceSegments,			 	
		List<ChanceSegment> CrumblingChanceSegments,						 
		List<ChanceSegment> CoinsChanceSegments,							 
		List<ChanceSegment> SimpleSmallChanceSegments,				 
		List<ChanceSegment> SmallChanceSegments,							 
		List<ChanceSegment> YellowLightChanceSegments,			 
		List<ChanceSegment> NormalChanceSegments,							 
		List<ChanceSegment> SamuraiChanceSegments,					 
		List<ChanceSegment> SpecialPlatformsChanceSegments,	 
		List<ChanceSegment> HorizontalMovingChanceSegments,	
		List<ChanceSegment> TimeBonusChanceSegments ) {
			
			this.TeleportChanceSegments = TeleportChanceSegments;
			this.TallJumpsPowerUpChanceSegments = TallJumpsPowerUpChanceSegments;
			this.ShadowPowerUpChanceSegments = ShadowPowerUpChanceSegments;
			this.CrumblingChanceSegments = CrumblingChanceSegments;
			this.CoinsChanceSegments = CoinsChanceSegments;
			this.SimpleSmallChanceSegments = SimpleSmallChanceSegments;
			this.SmallChanceSegments = SmallChanceSegments;
			this.YellowLightChanceSegments = YellowLightChanceSegments;
			this.NormalChanceSegments = NormalChanceSegments;
			this.SamuraiChanceSegments = SamuraiChanceSegments;
			this.SpecialPlatformsChanceSegments = SpecialPlatformsChanceSegments;
			this.HorizontalMovingChanceSegments = HorizontalMovingChanceSegments;
			this.TimeBonusChanceSegments = TimeBonusChanceSegments;
		}
		
		/// <summary>
		/// Each getter reads only its own list; a list passed as null makes that kind's chance 0.
		/// </summary>
		public float GetTeleportChance () {
			return GetChance (TeleportChanceSegments);
		}
		
		public float GetTallJumpsChance () {
			return GetChance (TallJumpsPowerUpChanceSegments);
		}
		
		public float GetShadowPowerUpChance () {
			return GetChance (ShadowPowerUpChanceSegments);
		}
		
		public float GetCrumblingChance () {
			return GetChance (CrumblingChanceSegments);
		}
		
		public float GetTimeBonusChance () {
			return GetChance (TimeBonusChanceSegments);	
		}
		
		public float GetCoinsChance () {
			return GetChance (CoinsChanceSegments);
		}

		public float GetSimpleSmallChance () {
			return GetChance (SimpleSmallChanceSegments);
		}
		
		public float GetSmallChance () {
			return GetChance (SmallChanceSegments);
		}

		public float GetYellowChance () {
			return GetChance (YellowLightChanceSegments);
		}
		
		public float GetNormalChance () {
			return GetChance (NormalChanceSegments);
		}

		public float GetSamuraiChance () {
			return GetChance (SamuraiChanceSegments);
		}
		
		public float GetSpecialChance () {
			return GetChance (SpecialPlatformsChanceSegments);
		}
		
		public float GetHorizontalMovingChance () {
			return GetChance (HorizontalMovingChanceSegments);
		}
		
		/// <summary>
		/// Scans every segment and keeps the Chance of the last one that reports itself active, so
		/// later entries override earlier ones. If the segments at indexes 0 and 2 are both active,
		/// index 2's Chance is returned. A null list, or one with no active segment, yields 0.
		/// </summary>
		private static float GetChance (List<ChanceSegment> chanceSegment) {
			float outChance = 0;
			
			if (chanceSegment != null) {
				for (int i = 0; i < chanceSegment.Count; i++) {
					// The distance is truncated before the test, so 99.9 metres is checked as 99.
					if (chanceSegment[i].SegmentIsActive ((int)GameModel.DistanceTravelled)) {
						
						outChance = chanceSegment[i].Chance;
					}
				}
			}
			return outChance;
		}
		
	}
}
