/*
 * Pause state that only takes the controller through the base class and quits the application when
 * Escape is pressed.
 */
using NinjaJump.UI.Game;
using NinjaJump.UI.Game.Units.States;
using SyroLio.Core;
using UnityEngine;

namespace NinjaJump.UI.Game.States
{
    public sealed class GamePauseState : GameState
    {
        protected override void OnStart(object[] args)
        {
            base.OnStart(args);
        }

        protected override void OnUpdate()
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }  
    }
}
