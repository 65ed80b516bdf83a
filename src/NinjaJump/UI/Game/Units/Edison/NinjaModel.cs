/*
 * Holds a ninja's gameplay state: clamped health and fuel, horizontal speed derived from a facing
 * direction, jump speed, and the active power-up with its countdown. Per-ninja stats such as
 * speed, jump height and double-jump count come from the NinjaInfo passed to SetNinjaInfo, so that
 * call must come before direction changes or jumps. The ninja states read and write these fields,
 * and NinjaAliveState counts PowerUpTimer down and resets PowerUp when it expires.
 */
using UnityEngine;

namespace NinjaJump.UI.Game.Units.Edison
{
    public sealed class NinjaModel
    {
        private float _horizontalSpeedMultiplier = 1f;

        /// <summary>
        /// Base sideways speed. SetPlayerHorizontalDirection scales it by the ninja's multiplier,
        /// and NinjaAliveState then scales the result by the step time.
        /// </summary>
        private const int horizontalSpeedAbs = 5000;

        public float JumpMultiplier = 1f;

        public bool OnPlatform;
        public string LastPlatformHash = string.Empty;

        public bool EngineOn;

        public bool Alive = true;

        private float _health;


        public NinjaInfo CurrentNinjaInfo;
        private float _fuel;
        private float _horizontalSpeed;
        private PlayerHorizontalDirection _direction;

        public float PowerUpTimer;
        public PowerUpTypes PowerUp;

        public float CollidedPlatformY;
        public bool SmallLandingSpace;

        public int health = 1;

        public NinjaModel()
        {
            Health = FULL;
            Fuel = FULL;
            EngineOn = false;
            Alive = true;
        }

        public float HorizontalSpeed
        {
            get { return _horizontalSpeed; }
        }

        public PlayerHorizontalDirection Direction
        {
            get { return _direction; }
        }

        /// <summary>
        /// Left gives -5000 times the multiplier, Right gives +5000 times it, and any other
        /// direction gives 0; with a multiplier of 1.2, Right yields 6000.
        /// </summary>
        public void SetPlayerHorizontalDirection(PlayerHorizontalDirection direction)
        {
            _direction = direction;

            if (direction == PlayerHorizontalDirection.Left)
            {
                _horizontalSpeed = CurrentNinjaInfo.HorizontalSpeedMultiplier * -horizontalSpeedAbs;
                return;
            }

            if (direction == PlayerHorizontalDirection.Right)
            {
                _horizontalSpeed = CurrentNinjaInfo.HorizontalSpeedMultiplier * horizontalSpeedAbs;
                return;
            }

            _horizontalSpeed = 0;
        }

        /// <summary>
        /// Stored clamped to 0..FULL, so setting 1.4 keeps 1 and setting -0.2 keeps 0; Health below
        /// works the same way.
        /// </summary>
        public float Fuel
        {
            set { _fuel = Mathf.Clamp(value, 0f, FULL); }
            get { return _fuel; }
        }


        public float Health
        {
            set { _health = Mathf.Clamp(value, 0f, FULL); }
            get { return _health; }
        }

        private const float FULL = 1f;


        /// <summary>
        /// Power-up durations in seconds, since NinjaAliveState subtracts Time.deltaTime from
        /// PowerUpTimer.
        /// </summary>
        private const int JumpHighTimerMax = 5;
        private const int ShadowTimerMax = 7;
        private const int TeleportTimerMax = 3;

        /// <summary>
        /// The base 200 doubles to 400 under JumpHigh, and both are scaled by JumpHeightMultiplier:
        /// a multiplier of 1.5 gives 300, or 600 with JumpHigh.
        /// </summary>
        public float GetJumpVelocity()
        {
            float jump = 200 * CurrentNinjaInfo.JumpHeightMultiplier;
            if (PowerUp == PowerUpTypes.JumpHigh)
            {
                jump = 400 * CurrentNinjaInfo.JumpHeightMultiplier;
            }
            return jump;
        }

        public void SetPowerUpJumpHigh()
        {
            PowerUp = PowerUpTypes.JumpHigh;
            PowerUpTimer = JumpHighTimerMax;
        }

        public void SetPowerUpShadow()
        {
            PowerUp = PowerUpTypes.Shadow;
            PowerUpTimer = ShadowTimerMax;
        }

        public void SetPowerUpTeleport()
        {
            PowerUp = PowerUpTypes.Teleport;
            PowerUpTimer = TeleportTimerMax;
        }

        /// <summary>
        /// Only the type is reset; PowerUpTimer keeps its value.
        /// </summary>
        public void SetPowerUpNone()
        {
            PowerUp = PowerUpTypes.None;
        }

        public void SetNinjaInfo(NinjaInfo ninjaInfo)
        {
            CurrentNinjaInfo = ninjaInfo;
            // Copies the integer health from the info into the health field, which is separate
            // from the clamped float Health.
            health = CurrentNinjaInfo.Health;
            Debug.Log("CurrentNinjaInfo =" + CurrentNinjaInfo);
        }
    }
}
