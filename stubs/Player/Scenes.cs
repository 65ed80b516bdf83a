// Part of the Player, the stand-in for the Unity player: builds each scene by name out of the
// project's components, with the objects their scripts read. Every placeholder object is named after
// the field it fills.
using System;
using NinjaJump.UI.Game;
using NinjaJump.UI.JetPackStore;
using NinjaJump.UI.Menu;
using NinjaJump.UI.Settings;
using NinjaJump.UI.StoreCoins;
using UnityEngine;

namespace PlayerStandIn
{
    internal static partial class Scenes
    {
        public static void Build(string sceneName)
        {
            switch (sceneName)
            {
                case "Menu":
                    Menu();
                    break;
                case "Game":
                    Game();
                    break;
                case "Settings":
                    Settings();
                    break;
                case "StoreJetPack":
                    StoreJetPack();
                    break;
                case "StoreCoins":
                    StoreCoins();
                    break;
                default:
                    // An unknown name throws here, while Unity's LoadLevel with an unknown level
                    // logs an error and loads nothing.
                    throw new ArgumentException("There is no scene " + sceneName);
            }
        }

        private static void Menu()
        {
            Make.Object("Main Camera").AddComponent<Camera>();

            GameObject background = Make.Shown("_background");
            background.AddComponent<ScaleIfAspect>();
            Make.Set(Make.Object("ScaleBackgroundIphone5").AddComponent<ScaleBackgroundIphone5>(), "_background", background.transform);
            Make.Set(Make.Object("MoveElementIphone5").AddComponent<MoveElementIphone5>(), "_target", Make.Object("_target").transform);

            GameObject viewObject = Make.Object("View");
            MenuStartScreenView view = viewObject.AddComponent<MenuStartScreenView>();
            Make.Sound(viewObject, "Click");
            Make.Set(view, "_soundOff", Make.Shown("_soundOff", viewObject).renderer);
            Make.Set(view, "_musicOff", Make.Shown("_musicOff", viewObject).renderer);
            Make.Set(view, "_soundSize", Pulse("_soundSize", viewObject));
            Make.Set(view, "_musicSize", Pulse("_musicSize", viewObject));
            Make.Set(view, "_costumesButtonSize", Pulse("_costumesButtonSize", viewObject));
            Make.Set(view, "_textCollectedCoins", Make.Text("_textCollectedCoins", viewObject));
            Make.Set(view, "_textMaxDistanceTravelled", Make.Text("_textMaxDistanceTravelled", viewObject));
            GameObject tapToStartPage = Make.Shown("_tapToStartPage", viewObject);
            Make.Set(view, "_tapToStartPage", tapToStartPage);
            Make.Set(view, "_tapToStartNinja", Make.Sprite("_tapToStartNinja", tapToStartPage, "Ninja0"));
            Make.Set(view, "_costumesPage", Make.Shown("_costumesPage", viewObject));
            Make.Set(view, "_coinsPage", Make.Shown("_coinsPage", viewObject));
            Make.Set(view, "_debugButtons", Make.Shown("_debugButtons", viewObject));

            GameObject gameCenterObject = Make.Object("_gameCenter");
            GameCenter gameCenter = gameCenterObject.AddComponent<GameCenter>();
            Make.Set(gameCenter, "_guiText", Make.DebugText("_guiText", gameCenterObject));
            Make.Set(gameCenter, "_gameCenterSize", Pulse("_gameCenterSize", gameCenterObject));
            Make.Set(gameCenter, "_achievementsSize", Pulse("_achievementsSize", gameCenterObject));
            Make.Set(gameCenter, "_defaultTexture", Make.Texture("_defaultTexture"));

            GameObject controllerObject = Make.Object("MenuStartScreenController");
            MenuStartScreenController controller = controllerObject.AddComponent<MenuStartScreenController>();
            Make.Set(controller, "View", view);
            Make.Set(controller, "_audioController", Audio());
            Make.Set(controller, "_debugText", Make.DebugText("_debugText", controllerObject));
            Make.Set(controller, "_gameCenter", gameCenter);
            Make.Set(controller, "_internet", Make.Object("_internet").AddComponent<CheckInternet>());

            Make.Set(Make.Object("MusicUIHelper").AddComponent<MusicUIHelper>(), "_sceneController", controller);
            Make.Set(Make.Object("SoundUIHelper").AddComponent<SoundUIHelper>(), "_sceneController", controller);
        }

        private static void Settings()
        {
            Make.Object("Main Camera").AddComponent<Camera>();

            SettingsView view = Make.Object("View").AddComponent<SettingsView>();
            Make.Set(view, "LabelSoundOnOff", Make.Tk2dText("LabelSoundOnOff", view.gameObject));

            Make.Set(Make.Object("SettingsSceneController").AddComponent<SettingsSceneController>(), "View", view);
        }

        private static void StoreJetPack()
        {
            Make.Object("Main Camera").AddComponent<Camera>();

            GameObject viewObject = Make.Object("_storeJetPackView");
            StoreJetPackView view = viewObject.AddComponent<StoreJetPackView>();
            Make.Set(view, "_title", Make.Tk2dText("_title", viewObject));
            Make.Set(view, "_description", Make.Tk2dText("_description", viewObject));
            Make.Set(view, "_cost", Make.Tk2dText("_cost", viewObject));
            Make.Set(view, "_totalCoins", Make.Tk2dText("_totalCoins", viewObject));
            Make.Set(view, "_jetPackSprite", Make.Sprite("_jetPackSprite", viewObject, "JetPack0"));
            Make.Set(view, "_buyInfo", Make.Shown("_buyInfo", viewObject));
            Make.Set(view, "_buttonActivate", Make.Shown("_buttonActivate", viewObject));
            Make.Set(view, "_buttonActivated", Make.Shown("_buttonActivated", viewObject));
            Make.Set(view, "_buttonCoinsShop", Make.Shown("_buttonCoinsShop", viewObject));

            Make.Set(Make.Object("StoreJetPackSceneController").AddComponent<StoreJetPackSceneController>(), "_storeJetPackView", view);
        }

        private static void StoreCoins()
        {
            Make.Object("Main Camera").AddComponent<Camera>();

            GameObject viewObject = Make.Object("StoreCoinsView");
            StoreCoinsView view = viewObject.AddComponent<StoreCoinsView>();
            tk2dTextMesh loadingText = Make.Tk2dText("_loadingInfoText", viewObject);
            Make.Set(loadingText.gameObject.AddComponent<LoadingTextView>(), "LoadingTextMesh", loadingText);
            Make.Set(view, "_loadingInfoText", loadingText.gameObject);
            GameObject coinsBuyUI = Make.Shown("_coinsBuyUI", viewObject);
            Make.Set(view, "_coinsBuyUI", coinsBuyUI);
            Make.Set(view, "_coinsTexts", new[]
            {
                Make.Tk2dText("_coinsTexts0", coinsBuyUI),
                Make.Tk2dText("_coinsTexts1", coinsBuyUI),
                Make.Tk2dText("_coinsTexts2", coinsBuyUI)
            });
            // Nothing is for sale until the store has loaded, so the scene opens on the loading text.
            coinsBuyUI.SetActive(false);

            Make.Object("StoreCoinsSceneController").AddComponent<StoreCoinsSceneController>();
        }

        /// <summary>
        /// A button that pulses when pressed, with its click.
        /// </summary>
        private static SizeIncreaseDecrease Pulse(string name, GameObject parent)
        {
            GameObject go = Make.Shown(name, parent);
            Make.Sound(go, "Click");
            SizeIncreaseDecrease pulse = go.AddComponent<SizeIncreaseDecrease>();
            Make.Set(pulse, "_minScale", 1f);
            Make.Set(pulse, "_maxScale", 1.2f);
            Make.Set(pulse, "_speed", 0.2f);
            return pulse;
        }

        private static GameAudioController Audio()
        {
            GameObject go = Make.Object("GameAudioController");
            GameAudioController audio = go.AddComponent<GameAudioController>();
            foreach (string field in new[] { "_gameOver", "_jumpLand", "_pointAdded", "_powerUp", "_gong", "_timePowerUp" })
            {
                Make.Set(audio, field, Make.Sound(Make.Object(field, go), field));
            }
            AudioSource music = Make.Sound(Make.Object("_music", go), "_music", 60f);
            music.loop = true;
            music.playOnAwake = true;
            Make.Set(audio, "_music", music);
            return audio;
        }
    }
}
