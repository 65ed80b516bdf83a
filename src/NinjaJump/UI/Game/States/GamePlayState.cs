/*
 * Main play loop: it subscribes to scene input and enables the pause button. Every 0.01 seconds it
 * checks for death and moves the camera after the ninja. Death from zero health or from dropping
 * below GameModel.MinPlatformY goes through Die and OnNinjaFalling. OnReleaseResources removes the
 * handlers added in OnStart.
 */
using NinjaJump.UI.Game.Units.Edison.States;
using SyroLio.Core;
using UnityEngine;
using NinjaJump.UI.Game.Obstacles;

namespace NinjaJump.UI.Game.States
{
    public sealed class GamePlayState : GameState
    {
        protected override void OnStart(object[] args)
        {
            base.OnStart(args);
          

            Controller.SceneInput.PressDown += OnPressDown;
            Controller.SceneInput.PressUp += OnPressUp;
            Controller.SetPauseButtonEnabled(true);
            ScheduleUpdate(0.01f, repeat: true);
        }

        private void OnPressUp(Vector3 pos)
        {
           
        }

        private void OnPressDown(Vector3 pos)
        {
             
        }

        protected override void OnScheduledUpdate()
        {
            float ninjaY = Controller.Player.CachedTransform.position.y;
            // Dropping below MinPlatformY, the height at which a slot last respawned, counts as
            // death even at full health.
            if (((Controller.Player.Model.Health <= 0f) || (ninjaY < GameModel.MinPlatformY)))
            {
                Controller.Player.Die();
                Controller.OnNinjaFalling();
            }

            // While teleporting the camera only snaps upward; otherwise it eases toward the ninja
            // in both directions.
            if(Controller.Player.Model.PowerUp == PowerUpTypes.Teleport)
            {
                UpdateCameraPosition();
            }
            else
            {
                UpdateCameraPositionSmooth();
            }
        }

        private void UpdateCameraPosition()
        {
           // Moves only upward, so in teleport mode the camera does not follow the ninja down.
           if(Camera.main.transform.position.y < Controller.Player.transform.position.y)
            {
                Vector3 position = Camera.main.transform.position;
                position.y = Controller.Player.transform.position.y;
                Camera.main.transform.position = position;
            }
        }


        private void UpdateCameraPositionSmooth()
        {
            Vector3 position = Camera.main.transform.position;
            // The factor is 10 times deltaTime; with a 1/60 second frame it closes about a sixth
            // of the gap per call, and above 0.1 seconds Lerp clamps to 1 and jumps straight to
            // the ninja.
            position.y = Mathf.Lerp(position.y, Controller.Player.transform.position.y, 10 * Time.deltaTime);
            Camera.main.transform.position = position;
        }

        protected override void OnReleaseResources()
        {
            Controller.SceneInput.PressDown -= OnPressDown;
            Controller.SceneInput.PressUp -= OnPressUp;
        }        
    }
}
