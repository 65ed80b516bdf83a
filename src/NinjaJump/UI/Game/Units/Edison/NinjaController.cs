/*
 * Drives the player ninja. It owns its NinjaModel, applies power-up changes to model, physics and
 * view, and switches its state machine between alive, on-platform and dead states. Platforms call
 * PlatformJump on landing, which resets the jump multiplier on a new platform and grows it on the
 * same one. Power-up platforms call the Set and On methods, which clear earlier power-up visuals
 * first. While teleport is active, jump-high and shadow are ignored and CanPickUpPowerUps is
 * false.
 */
using SyroLio.Core;
using NinjaJump.UI.Game.Obstacles;
using NinjaJump.UI.Game.Units;
using NinjaJump.UI.Game.Units.Edison;
using NinjaJump.UI.Game.Units.Edison.States;
using UnityEngine;

namespace NinjaJump.UI.Game.Units.Edison
{
    public sealed class NinjaController : UnitController
    {
        /// <summary>
        /// Created in the constructor and created again in Start, where the view is linked to the
        /// new instance.
        /// </summary>
        public NinjaModel Model;

        private Vector3 _startPosition;
        public GameSceneController GameController;
        public bool SwipedUp;
        public float SwipedUpTimer;
        /// <summary>
        /// Time.timeSinceLevelLoad of the last counted samurai hit, used to allow at most one hit
        /// per second.
        /// </summary>
        private float samuraiLastHitTime;
        public bool DoubleJumpRequest;

        public NinjaController()
        {
            Model = new NinjaModel();
        }

        public void Init(GameSceneController controller)
        {
            GameController = controller;
        }

        protected override void Start()
        {
            base.Start();
            Model = new NinjaModel();
            ninjaView.Model = Model;
            _startPosition = ninjaView.FBX.transform.localPosition;
            int selectedCostume = GameModel.GetSelectedCostume();
            NinjaInfo ninjaInfo = NinjaInfoRegistry.GetNinjaInfo(selectedCostume);
            Debug.Log("GameSceneController ninjaInfo = " + ninjaInfo);
            Model.SetNinjaInfo(ninjaInfo);
            StateMachine.ApplyState<NinjaAliveState>(new object[] { this });

        }

        public NinjaView ninjaView
        {
            get
            {
                return (NinjaView)View;
            }
        }

        public override void Fly()
        {
            StateMachine.ApplyState<NinjaAliveState>(new object[] { this });
        }

        public override void Die()
        {
            GameCenter.ReportAchievementDistanceTravelled((int)GameModel.DistanceTravelled);
            GameCenter.ReportAchievementMoneyDuringGame(GameModel.CollectedCoins);
            StateMachine.ApplyState<NinjaDeadState>(new object[] { this });
        }

        public void OnCollisionEffect(ObstacleController obstacle)
        {
            // Delegates to the current state, which must be a NinjaState or the cast throws.
            NinjaState state = (NinjaState)StateMachine.State;
            state.OnCollisionEffect(obstacle);
        }

        public void PlatformJump(string platformHash, bool smallLanding, float platformY)
        {
            // A new platform, or a multiplier above 1.4, resets it to 1; repeat landings multiply
            // by 1.1, giving 1, 1.1, 1.21, 1.331, 1.4641, then 1 again.
            if ((platformHash != Model.LastPlatformHash) || (Model.JumpMultiplier > 1.4f))
            {
                Model.JumpMultiplier = 1;
                GameModel.TimeOnPlatform = 0;
            }
            else
            {
                Model.JumpMultiplier *= 1.1f;
            }
            Model.CollidedPlatformY = platformY + 10;
            Model.SmallLandingSpace = smallLanding;
            Model.LastPlatformHash = platformHash;
            StateMachine.ApplyState<NinjaOnPlatformState>(new object[] { this });
        }

        public void PlatformJumpEnd()
        {
            StateMachine.ApplyState<NinjaAliveState>(new object[] { this });
        }

        public void SetJumpHighPowerUp()
        {
            // Ignored while teleporting; otherwise earlier power-up visuals are cleared before the
            // model switches.
            if (Model.PowerUp != PowerUpTypes.Teleport)
            {
                ClearAllPowerUpsVisuals();
                Model.SetPowerUpJumpHigh();
            }
        }

        public void SetShadowPowerUp()
        {
            if (Model.PowerUp != PowerUpTypes.Teleport)
            {
                ClearAllPowerUpsVisuals();
                Model.SetPowerUpShadow();
                ninjaView.SetShadowEnabled(true);
            }
        }

        public void ClearAllPowerUpsVisuals()
        {
            // Undoes both the shadow and the teleport changes, so each power-up method can call it
            // first to start from the default look and physics.
            ninjaView.SetShadowEnabled(false);
            ninjaView.SetTeleportParticlesActive(false);
            rigidbody.useGravity = true;
            collider.enabled = true;
            ninjaView.FBX.gameObject.transform.localScale = new Vector3(30f, 30f, 100f);
            ninjaView.FBX.gameObject.transform.eulerAngles = new Vector3(0, 180, 0f);
            ninjaView.SetClothRenderersEnabled(true);
            Model.SetPowerUpNone();
        }

        public void OnSamuraiCollision()
        {
            // Hits within 1 second of the last counted one are ignored; e.g. hits at 5.0, 5.6 and
            // 6.2 seconds cost two health, because 5.6 is too soon.
            if (Time.timeSinceLevelLoad - samuraiLastHitTime > 1f)
            {
                samuraiLastHitTime = Time.timeSinceLevelLoad;
                Model.health--;                
                if(Model.health <= 0)
                {
                    NinjaJump.UI.Game.GameModel.SamuraiDeaths++;
                    GameCenter.ReportAchievementKilledBySamurai(GameModel.SamuraiDeaths);
                    GameController.PlayNinjaSound();
                    // Visuals are cleared before Die on the killing hit, so the dead ninja shows
                    // no power-up.
                    ClearAllPowerUpsVisuals();
                    Die();
                }
            }
        }

        public void OnTeleportCollision()
        {
            Debug.Log("OnTeleportCollision");
            // Only takes effect when not already teleporting; with gravity and the collider off
            // and an upward velocity of 10, the ninja rises through other colliders.
            if (Model.PowerUp != PowerUpTypes.Teleport)
            {
                ClearAllPowerUpsVisuals();
                rigidbody.useGravity = false;
                ninjaView.FBX.gameObject.transform.localScale = new Vector3(5f, 5f, 5f);
                ninjaView.FBX.gameObject.transform.eulerAngles = new Vector3(0, 90, 0f);
                ninjaView.SetTeleportParticlesActive(true);
                Model.SetPowerUpTeleport();
                collider.enabled = false;
                rigidbody.useGravity = false;
                rigidbody.isKinematic = false;
                rigidbody.velocity = new Vector3(0, 10, 0);
                ninjaView.SetClothRenderersEnabled(false);
            }
        }

        public bool Vulnerable()
        {
            // Shadow and teleport both protect against samurai attacks, while only teleport blocks
            // power-up pickups.
            return (Model.PowerUp != PowerUpTypes.Shadow) && (Model.PowerUp != PowerUpTypes.Teleport);
        }

        public bool CanPickUpPowerUps()
        {
            return Model.PowerUp != PowerUpTypes.Teleport;
        }
    }
}
