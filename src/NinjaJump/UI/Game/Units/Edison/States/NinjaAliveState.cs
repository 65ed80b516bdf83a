/*
 * Runs the ninja while it is airborne. OnStart launches it upward, and each FixedUpdate handles
 * jump input, distance achievements, the power-up countdown, horizontal steering with gravity
 * easing, clip choice and screen wrap. Swipes arrive through a static FingerGestures event and are
 * stored as flags on NinjaController for FixedUpdate to consume. Air jumps are limited by the
 * ninja's DoubleJumps count for as long as this state instance lives.
 */
using System;
using SyroLio.Core;
using NinjaJump.UI.Game.Units.States;
using UnityEngine;

namespace NinjaJump.UI.Game.Units.Edison.States
{
    public class NinjaAliveState : NinjaState
    {
        private const string IDLE = "Idle";
        private const string FALL_FRONT = "FallFront";
        private const string FALL_SIDE = "FallSide";
        private const string JUMP_FRONT = "JumpFront";
        private const string JUMP_SIDE = "JumpSide";

        /// <summary>
        /// The downward speed that the vertical velocity eases towards on each step.
        /// </summary>
        private float GRAVITY = 50f;
        private bool _doubleJumpUsed;
        private int _doubleJumpsCounter;

        public NinjaAliveState()
        {
            if (NinjaController != null)
            {
                NinjaController.DoubleJumpRequest = false;
            }
        }


        //gestures
        void OnEnable()
        {
            Debug.Log("Registering finger gesture events from C# script");
            // Subscribed here and removed in OnDisable, so the static event does not call into a
            // disabled state.
            FingerGestures.OnFingerSwipe += FingerGestures_OnFingerSwipe;
        }

        void OnDisable()
        {
            FingerGestures.OnFingerSwipe -= FingerGestures_OnFingerSwipe;
        }

        void FingerGestures_OnFingerSwipe(int fingerIndex, Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
        {
            // An upward swipe raises SwipedUp for FixedUpdate and starts a one-second timer, while
            // any other direction clears the flag.
            if (direction == FingerGestures.SwipeDirection.Up)
            {
                NinjaController.SwipedUp = true;
                NinjaController.SwipedUpTimer = 1f;
                return;
            }


            NinjaController.SwipedUp = false;
        }

        /// <summary>
        /// Launches upward at the model's jump speed times the bounce multiplier. Gravity stays off during Teleport, because
        /// that power-up drives the velocity directly.
        /// </summary>
        protected override void OnStart(object[] args)
        {
            // base.OnStart must run first, because it stores the controller that NinjaController
            // reads.
            base.OnStart(args);
            NinjaController.ninjaView.SetPlatformShadowEffectEnabled(false);
            CachedTransform.rigidbody.isKinematic = false;
            if (NinjaController.Model.PowerUp != PowerUpTypes.Teleport)
            {
                CachedTransform.rigidbody.useGravity = true;               
            }

            Vector3 jumpVelocity = Vector3.zero;
            // Launch speed is GetJumpVelocity times JumpMultiplier, so a plain jump with a
            // multiplier of 1.5 gives 200 × 1.5 = 300.
            jumpVelocity.y = NinjaController.Model.GetJumpVelocity() * NinjaController.Model.JumpMultiplier;
            rigidbody.isKinematic = false;
            rigidbody.velocity = jumpVelocity;

            NinjaController.DoubleJumpRequest = false;
        }

        private void PlayAnimation(string name)
        {
            // Switches only when a different clip is asked for or nothing is playing, so calling
            // this every step does not restart the current clip.
            if (NinjaController.View.FBX.animation.clip.name != name ||
                !NinjaController.View.FBX.animation.isPlaying)
            {
                NinjaController.View.FBX.animation.clip = NinjaController.View.FBX.animation[name].clip;
                NinjaController.View.FBX.animation.Play(name);
            }
        }

        private void FixedUpdate()
        {
            NinjaController.SwipedUpTimer -= Time.deltaTime;

            // double jump without platform
            if (Input.GetKeyDown(KeyCode.UpArrow) ||
                Input.GetKeyDown(KeyCode.W) ||
                NinjaController.DoubleJumpRequest ||
                NinjaController.SwipedUp)
            {
                // A kinematic body means the ninja is on a platform, so no air jump applies. Each
                // air jump adds a force of 9000 × JumpHeightMultiplier, and with DoubleJumps at 2
                // the second jump sets _doubleJumpUsed.
                if (!_doubleJumpUsed && !rigidbody.isKinematic)
                {
                    rigidbody.AddForce(new Vector3(0, 9000 * NinjaController.Model.CurrentNinjaInfo.JumpHeightMultiplier, 0));
                    _doubleJumpsCounter++;
                    if (_doubleJumpsCounter >= NinjaController.Model.CurrentNinjaInfo.DoubleJumps)
                    {
                        _doubleJumpUsed = true;
                    }
                }

                // Requests are cleared even when no jump was applied, so a press is never kept for
                // later.
                NinjaController.DoubleJumpRequest = false;
                NinjaController.SwipedUp = false;
            }

            int minDistanceToAddAchievement = 500;
            // Distance is measured from y 150 and only grows. It is reported each time it passes
            // the last reported value by more than 500: with the last value at 0, reaching y 651
            // gives 501 and triggers a report.
            if (transform.position.y - 150 > GameModel.DistanceTravelled)
            {
                GameModel.DistanceTravelled = transform.position.y - 150;
                if (GameModel.DistanceTravelled > GameModel.DistanceTravelledOld + minDistanceToAddAchievement)
                {
                    GameCenter.ReportAchievementDistanceTravelled((int) GameModel.DistanceTravelled);
                    if (NinjaController.Model.PowerUp == PowerUpTypes.Teleport)
                    {
                        // Adds a flat 500 for each report made while teleporting. Starting from 0,
                        // the sum exceeds 10000 and fires the Commuter achievement on the 21st
                        // such report.
                        GameModel.TeleportDistanceTravelled = GameModel.TeleportDistanceTravelled + minDistanceToAddAchievement;
                        if (GameModel.TeleportDistanceTravelled > 10000f)
                        {
                            GameCenter.ReportAchievementCommuter();
                        }
                    }
                    if (NinjaController.Model.PowerUp == PowerUpTypes.JumpHigh)
                    {
                        GameModel.FrogJumpDistanceTravelled = GameModel.FrogJumpDistanceTravelled + minDistanceToAddAchievement;
                        GameCenter.ReportAchievementJumpHigh((int) GameModel.FrogJumpDistanceTravelled);
                    }
                    GameModel.DistanceTravelledOld = GameModel.DistanceTravelled;
                    GameModel.IncreaseGameSegmentProgress();
                }
            }

            if (NinjaController.Model.PowerUp != PowerUpTypes.None)
            {
                // Counts the power-up down in seconds. Once the timer drops below zero, the ninja
                // returns to no power-up and its visuals are cleared.
                NinjaController.Model.PowerUpTimer -= Time.deltaTime;
                if (NinjaController.Model.PowerUpTimer < 0f)
                {
                    NinjaController.Model.PowerUp = PowerUpTypes.None;
                    NinjaController.ClearAllPowerUpsVisuals();
                }
            }

            var velocity = (Vector2) CachedTransform.rigidbody.velocity;
            // HorizontalSpeed is scaled by the step time, so 5000 at a 0.02 s step gives 100 units
            // per second sideways.
            velocity = new Vector2(NinjaController.Model.HorizontalSpeed * Time.deltaTime, velocity.y);

            if (NinjaController.Model.PowerUp == PowerUpTypes.Teleport)
            {
                // Teleport overrides both axes with a straight climb of 10000 × step time, which
                // is 200 at a 0.02 s step.
                velocity = new Vector3(0, 10000 * Time.deltaTime, 0);
            }
            else
            {
                // Moves the velocity 2% of the way towards (0, -GRAVITY) at a 0.02 s step, so a
                // sideways speed of 100 becomes 98 and the vertical speed eases towards -50.
                velocity = Vector3.Lerp(velocity, new Vector2(0, -GRAVITY), 1f * Time.fixedDeltaTime);
            }

            // Picks the clip from the body's velocity before this step's new value is written; a
            // sideways speed above 2 selects a side clip.
            if (rigidbody.velocity.y < 0)
            {
                if (Math.Abs(rigidbody.velocity.x) > 2)
                {
                    PlayAnimation(FALL_SIDE);
                }
                else
                {
                    PlayAnimation(FALL_FRONT);
                }
            }
            else
            {
                if (Math.Abs(rigidbody.velocity.x) > 2)
                {
                    PlayAnimation(JUMP_SIDE);
                }
                else
                {
                    PlayAnimation(JUMP_FRONT);
                }
            }

            // for handling obstacles collisions
            if (!CachedTransform.rigidbody.isKinematic)
            {
                CachedTransform.rigidbody.velocity = velocity;
            }

            // restrict player in scene
            if (transform.position.x > NinjaController.GameController.View.Right.transform.position.x)
            {
                // Passing the right edge puts the ninja at the left edge's x, and passing the left
                // edge puts it at the right's, so it wraps across the screen.
                var p = transform.position;
                p.x = NinjaController.GameController.View.Left.transform.position.x;
                transform.position = p;
            }

            if (transform.position.x < NinjaController.GameController.View.Left.transform.position.x)
            {
                var p = transform.position;
                p.x = NinjaController.GameController.View.Right.transform.position.x;
                transform.position = p;
            }

            // Adds the step time on every physics step of this state. Above 310 seconds the Camper
            // achievement is reported, and again on each later step.
            GameModel.TimeOnPlatform += Time.deltaTime;
            if (GameModel.TimeOnPlatform > 310f)
            {
                GameCenter.ReportAchievementCamper();
            }
        }


        public override void OnCollisionEffect(NinjaJump.UI.Game.Obstacles.ObstacleController obstacle)
        {
            Debug.Log("obstacle = " + obstacle.GetType().Name);
        }
    }
}
