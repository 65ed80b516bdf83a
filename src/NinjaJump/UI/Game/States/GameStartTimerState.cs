/*
 * Countdown before play: the player is pinned to its entry position while GameModel.StartTimer
 * runs down. The state then hides the countdown, enters GamePlayState and launches a non-kinematic
 * player upward at 300 units per second.
 */
using SyroLio.Core;
using NinjaJump.UI.Game.Commands;
using UnityEngine;

namespace NinjaJump.UI.Game.States
{
    public sealed class GameStartTimerState : GameState
    {
        private Vector3 _playerPosition;

        protected override void OnStart(object[] args)
        {
            base.OnStart(args);
            _playerPosition = Controller.Player.transform.position;
            Controller.SetPauseButtonEnabled(false);
        }

        protected override void OnUpdate()
        {
            GameModel.StartTimer -= Time.deltaTime;
            Controller.Player.transform.position = _playerPosition;
            // Switches once the timer drops below 1; e.g. a timer starting at 3.5 gives about 2.5
            // seconds of countdown.
            if (GameModel.StartTimer < 1f)
            {
                Controller.DisableCountdownTimer();
                Controller.StateMachine.ApplyState<GamePlayState>(new object[] { Controller });
                if (!(Controller.Player.rigidbody.isKinematic))
                {
                    Controller.Player.rigidbody.velocity = new Vector3(0f, 300f, 0f);
                }
            }
        }
    }
}
