// Part of the Player, the stand-in for the Unity player: the Game scene. Its numbers are the
// Player's scene and project settings: the camera and the view's MinHeight, MaxHeight, Left and
// Right are placed so that the ninja, starting at y 150, climbs through rows of platforms.
using NinjaJump.UI.Game;
using NinjaJump.UI.Game.Controls;
using UnityEngine;

namespace PlayerStandIn
{
    internal static partial class Scenes
    {
        public const float CAMERA_START_Y = 320f;

        private static void Game()
        {
            Physics.gravity = new Vector3(0f, -100f, 0f);

            GameObject camera = Make.Object("Main Camera", null, 0f, CAMERA_START_Y);
            camera.AddComponent<Camera>();

            GameObject background = Make.Shown("Background", camera);
            // Unity's Material has no constructor that takes no shader or source material. This
            // stub builds a bare one.
            Material backgroundMaterial = new Material();
            background.renderer.material = backgroundMaterial;
            Make.Set(background.AddComponent<AnimatedUVs>(), "_material", backgroundMaterial);

            GameView view = GameView(camera);

            GameObject controllerObject = Make.Object("GameSceneController");
            GameSceneController controller = controllerObject.AddComponent<GameSceneController>();
            Make.Sound(controllerObject, "Pause");
            Make.Set(controller, "_view", view);
            Make.Set(controller, "_gameView", view);
            Make.Set(controller, "AudioController", Audio());
            Make.Set(controller, "_userResults", UserResults(camera, view.gameObject));
        }

        private static GameView GameView(GameObject camera)
        {
            GameObject viewObject = Make.Object("View", camera);
            GameView view = viewObject.AddComponent<GameView>();
            Make.Set(view, "_battery", Make.Object("_battery", viewObject).AddComponent<BatteryView>());
            Make.Set(view, "_wrench", Make.Object("_wrench", viewObject).AddComponent<WrenchView>());
            Make.Set(view, "MinHeight", Make.Object("MinHeight", viewObject, 0f, -150f).transform);
            Make.Set(view, "MaxHeight", Make.Object("MaxHeight", viewObject, 0f, 200f).transform);
            Make.Set(view, "Left", Make.Object("Left", viewObject, -60f, 0f).transform);
            Make.Set(view, "Right", Make.Object("Right", viewObject, 60f, 0f).transform);
            Make.Set(view, "PauseButton", Make.Shown("PauseButton", viewObject, 50f, 90f));

            GameObject info = Make.Object("_gameInfoUIs", viewObject, 0f, 90f);
            Make.Set(view, "_gameInfoUIs", info);
            Make.Set(view, "LabelDistance", Make.Text("LabelDistance", info, -40f, 0f));
            Make.Set(view, "LabelHighScore", Make.Text("LabelHighScore", info, -40f, -8f));
            Make.Set(view, "LabelCoins", Make.Text("LabelCoins", info, 20f, 0f));
            Make.Set(view, "CoinIcon", Make.Shown("CoinIcon", info, 10f, 0f).transform);

            Make.Set(view, "TimerText", Make.Text("TimerText", viewObject));
            Make.Set(view, "TimeText", Make.Text("TimeText", viewObject, 0f, 80f));
            GameObject notificationObject = Make.Shown("NotificationText", viewObject, 0f, 20f);
            notificationObject.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
            NotificationText notification = notificationObject.AddComponent<NotificationText>();
            Make.Set(notification, "_textMesh", notificationObject.AddComponent<tk2dTextMesh>());
            Make.Set(view, "NotificationText", notification);
            Make.Set(view, "_debugText", Make.DebugText("_debugText", viewObject));

            Make.Set(view, "_buttonLeft", Make.Shown("_buttonLeft", viewObject, -50f, -90f));
            Make.Set(view, "_buttonRight", Make.Shown("_buttonRight", viewObject, 50f, -90f));
            Make.Set(view, "_buttonDoubleJump", Make.Shown("_buttonDoubleJump", viewObject, 0f, -90f));
            return view;
        }

        /// <summary>
        /// The three leaderboard markers, off screen until they are given a result, and their
        /// show-hide button.
        /// </summary>
        private static UserResultsVisualsController UserResults(GameObject camera, GameObject viewObject)
        {
            GameObject go = Make.Object("UserResultsVisualsController");
            UserResultsVisualsController controller = go.AddComponent<UserResultsVisualsController>();
            Make.Sound(go, "Click");
            Make.Set(controller, "_guiText", Make.DebugText("_guiText", go));
            Make.Set(controller, "_notFriendsVisuals", Marker("_notFriendsVisuals", camera));
            Make.Set(controller, "_friendsVisuals", Marker("_friendsVisuals", camera));
            Make.Set(controller, "_youVisuals", Marker("_youVisuals", camera));
            tk2dSprite button = Make.Sprite("_resultsButton", viewObject, "ButtonResults", -50f, 70f);
            Make.Set(controller, "_resultsButton", button);
            Make.Set(controller, "_resultsButtonText", Make.Text("_resultsButtonText", button.gameObject));
            return controller;
        }

        private static UserResultsVisuals Marker(string name, GameObject camera)
        {
            GameObject go = Make.Object(name, null, 0f, -1000f);
            UserResultsVisuals marker = go.AddComponent<UserResultsVisuals>();
            GameObject graphics = Make.Object("_graphics", go);
            Make.Set(marker, "_graphics", graphics);
            Make.Set(marker, "_scoreText", Make.Text("_scoreText", graphics, 10f, 0f));
            Make.Set(marker, "_nameText", Make.Text("_nameText", graphics, 10f, 5f));
            Renderer image = Make.Shown("_userImage", graphics).renderer;
            image.material.mainTexture = Make.Texture("_userImage");
            Make.Set(marker, "_userImage", image);
            Make.Set(marker, "_guiText", Make.DebugText("_guiText", go));
            Make.Set(marker, "_defaultUserTexture", Make.Texture("_defaultUserTexture"));
            Make.Set(marker, "_cameraAnchor", camera.transform);
            return marker;
        }
    }
}
