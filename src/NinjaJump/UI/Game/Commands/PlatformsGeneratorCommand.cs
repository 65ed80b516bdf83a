using NinjaJump.UI.Game.Platforms;
using SyroLio.Core;
using UnityEngine;

namespace NinjaJump.UI.Game.Commands
{
    /// <summary>
    /// Lays out the first platforms, one row every PLATFORMS_SPACING units from the view's
    /// MinHeight up to its MaxHeight, each at a random x between Left and Right. args[0] is the
    /// GameSceneController.
    /// </summary>
    public sealed class PlatformsGeneratorCommand : MonoCommand
    {
        private const string BASE_PLATFORM_PATH = "Prefabs/UI/Platforms/BasePlatform";
        private const float PLATFORMS_SPACING = 25f;

        protected override void OnStart(object[] args)
        {
            base.OnStart(args);
            var controller = (GameSceneController)args[0];
            GameView view = controller.View;
            Object prefab = Resources.Load(BASE_PLATFORM_PATH);

            for (float y = view.MinHeight.position.y; y < view.MaxHeight.position.y; y += PLATFORMS_SPACING)
            {
                var position = new Vector3(Random.Range(view.Left.position.x, view.Right.position.x), y, 0f);
                var platform = ((GameObject)Object.Instantiate(prefab, position, Quaternion.identity)).GetComponent<BasePlatform>();
                platform.Init(controller);
                GameModel.Platforms.Add(platform);
            }

            FinishCommand(true);
        }
    }
}
