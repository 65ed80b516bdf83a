/*
 * Plays the clip named in args[1] on the unit's FBX animation and plays a sound if the clip is
 * mapped to one. The command finishes once the animation stops playing.
 */
using System.Collections.Generic;
using SyroLio.Core;
using NinjaJump.UI.Game.Units.States;

namespace NinjaJump.UI.Game.Units.Commands
{
    public sealed class UnitPlayAnimationCommand : UnitState
    {
        /// <summary>
        /// Clip-name to sound map shared by all instances; it starts empty.
        /// </summary>
        private static Dictionary<string, SoundEffect> _animationToSound;

        static UnitPlayAnimationCommand()
        {
            _animationToSound = new Dictionary<string, SoundEffect>();
        }

        protected override void OnStart(object[] args)
        {
            base.OnStart(args);
            string clip = (string)args[1];
            Controller.View.FBX.animation.Play(clip);
            if (_animationToSound.ContainsKey(clip))
            {
                MonoSingleton<SoundManager>.Instance.PlayEffect(_animationToSound[clip]);
            }
        }

        protected override void OnUpdate()
        {
            if (!(Controller.View.FBX.animation.isPlaying))
            {
                FinishCommand(true);
            }
        }
    }
}
