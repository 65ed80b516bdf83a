/*
 * Checks the menu and its neighbouring scenes against saved PlayerPrefs and button presses: the
 * coins and best shown at start, the sound and music buttons with their off marks, volumes and
 * pulse, the costumes and coins pages, debug buttons, the back key, the jet-pack and coins stores,
 * and the settings scene. Each test starts the app through the shared TestSetup helpers or a new
 * Player, runs a few frames so the menu is ready, then presses buttons by name and reads the
 * screen lines.
 */
using System.Linq;
using NinjaJump.App.States;
using NinjaJump.UI.Game;
using PlayerStandIn;
using UnityEngine;
using Xunit;
using static NinjaJump.Tests.TestSetup;

namespace NinjaJump.Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuStartsReadyWithTheSavedCoinsAndBest()
        {
            // Only these keys exist when the app starts; the menu must show COINS as the coin
            // count and HIGH_SCORE_ADVENTURE as "Best 345 M".
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("Version", 1);
            PlayerPrefs.SetInt("COINS", 120);
            PlayerPrefs.SetInt("HIGH_SCORE_ADVENTURE", 345);

            Player player = new Player();
            player.Run(5);

            Assert.IsType<AppReadyState>(AppController.Instance.StateMachine.State);
            Assert.True(player.Shows("_textCollectedCoins: \"120\""));
            Assert.True(player.Shows("_textMaxDistanceTravelled: \"Best 345 M\""));
        }

        [Fact]
        public void MenuShowsTheSavedVolumesAndTheSelectedNinja()
        {
            Start();
            GameModel.SetMusicVolume(0);
            GameModel.SelectCostume(1);
            // The second Player is created after music volume 0 and costume 1 are set, so the menu
            // it starts must show the music as off and the Ninja1 sprite.
            Player player = new Player();
            player.Run(5);

            Assert.True(player.Shows("_musicOff: shown"));
            Assert.DoesNotContain("_soundOff: shown", player.ScreenLines());
            Assert.True(player.Shows("_tapToStartNinja: sprite Ninja1"));
        }

        [Fact]
        public void SoundsButtonTurnsTheEffectsOffWithAPulseAndBackOn()
        {
            Player player = Start();
            player.Run(5);

            // Turning effects off sets effect sources such as _jumpLand to 0 while the music
            // source stays at 1.
            player.Press("OnSounds");
            Assert.True(player.Shows("_soundOff: shown"));
            Assert.Equal(0f, GameModel.GetSoundEffectsVolume());
            Assert.Equal(0f, Find("_jumpLand").GetComponent<AudioSource>().volume);
            Assert.Equal(1f, Find("_music").GetComponent<AudioSource>().volume);
            // The button pulses above 1.1 after 12 frames and is back to exactly Vector3.one 30
            // frames later.
            player.Run(12);
            Assert.True(Find("_soundSize").transform.localScale.x > 1.1f);
            player.Run(30);
            Assert.Equal(Vector3.one, Find("_soundSize").transform.localScale);

            player.Press("OnSounds");
            Assert.DoesNotContain("_soundOff: shown", player.ScreenLines());
            // The second press restores the effects, shown here by the _gong source at volume 1.
            Assert.Equal(1f, Find("_gong").GetComponent<AudioSource>().volume);
        }

        [Fact]
        public void MusicButtonTurnsTheMusicOffAndBackOn()
        {
            Player player = Start();
            player.Run(5);

            player.Press("OnMusic");
            Assert.True(player.Shows("_musicOff: shown"));
            // The music button mutes the _music source and pulses its own button, like the sounds
            // button.
            Assert.Equal(0f, Find("_music").GetComponent<AudioSource>().volume);
            player.Run(12);
            Assert.True(Find("_musicSize").transform.localScale.x > 1.1f);

            player.Press("OnMusic");
            Assert.Equal(1f, GameModel.GetMusicVolume());
            Assert.DoesNotContain("_musicOff: shown", player.ScreenLines());
        }

        [Fact]
        public void CostumesButtonOpensItsPageAndThenGoesBack()
        {
            Player player = Start();
            player.Run(5);

            player.Press("OnCostumesPage");
            Assert.True(player.Shows("_costumesPage: shown"));
            Assert.DoesNotContain("_tapToStartPage: shown", player.ScreenLines());

            // The same button toggles back to the tap-to-start page.
            player.Press("OnCostumesPage");
            Assert.True(player.Shows("_tapToStartPage: shown"));
            Assert.DoesNotContain("_costumesPage: shown", player.ScreenLines());
        }

        [Fact]
        public void CoinsPageStaysClosedWhileTheStoreIsNotLoaded()
        {
            Player player = Start();
            player.Run(5);

            // With the store not loaded the press is ignored and the tap-to-start page stays
            // shown.
            player.Press("OnBuyCoinsScreen");

            Assert.True(player.Shows("_tapToStartPage: shown"));
            Assert.DoesNotContain("_coinsPage: shown", player.ScreenLines());
        }

        [Fact]
        public void DebugButtonsAddCoinsAndDeleteTheSavedGame()
        {
            Player player = Start();
            PlayerPrefs.SetInt("HIGH_SCORE_ADVENTURE", 50);
            player.Run(5);

            player.Press("AddCoins");
            Assert.True(player.Shows("_textCollectedCoins: \"10000\""));

            // Deleting the saved game resets both the coins shown and the best to 0.
            player.Press("DeletePlayerPrefs");
            Assert.True(player.Shows("_textCollectedCoins: \"0\""));
            Assert.True(player.Shows("_textMaxDistanceTravelled: \"Best 0 M\""));
        }

        [Fact]
        public void BackKeyLeavesFullScreenThenQuits()
        {
            Player player = Start();
            player.Run(5);

            // The first Escape only leaves full screen; the second quits.
            player.Key(KeyCode.Escape);
            Assert.False(Screen.fullScreen);
            Assert.False(player.HasQuit);

            player.Key(KeyCode.Escape);
            Assert.True(player.HasQuit);
        }

        [Fact]
        public void JetPackStoreShowsEachPackAndLeadsToTheCoinsStoreAndBack()
        {
            Player player = Start();
            PlayerPrefs.SetInt("COINS", 700);
            player.Run(5);

            player.Press("OnStore");
            player.Run(1);
            Assert.Equal("StoreJetPack", Engine.SceneName);
            Assert.True(player.Shows("_totalCoins: \"Total Coins: 700\""));
            // A snapshot of the first pack's screen, compared whole after the cycle comes round.
            string[] pack0 = player.ScreenLines().ToArray();

            player.Press("OnNextJetPack");
            Assert.True(player.Shows("_jetPackSprite: sprite JetPack1"));
            Assert.DoesNotContain(pack0[0], player.ScreenLines());
            // Two more presses after JetPack1 bring back the first pack's screen, so there are
            // three packs and Next wraps from the last to the first; Previous from the first wraps
            // to JetPack2.
            player.Press("OnNextJetPack");
            player.Press("OnNextJetPack");
            Assert.Equal(pack0, player.ScreenLines());
            player.Press("OnPreviousJetPack");
            Assert.True(player.Shows("_jetPackSprite: sprite JetPack2"));

            player.Press("OnMainMenu");
            Assert.Equal("Menu", Engine.SceneName);
            player.Press("OnStore");
            player.Press("OnStoreCoins");
            Assert.Equal("StoreCoins", Engine.SceneName);
            // The loading text adds a dot as frames pass: "Loading." after 30 frames,
            // "Loading...." after 90 more, and back to "Loading." after another 30.
            player.Run(30);
            Assert.True(player.Shows("_loadingInfoText: \"Loading.\""));
            player.Run(90);
            Assert.True(player.Shows("_loadingInfoText: \"Loading....\""));
            player.Run(30);
            Assert.True(player.Shows("_loadingInfoText: \"Loading.\""));
        }

        [Fact]
        public void SettingsToggleTheSoundLabelAndGoBackToTheMenu()
        {
            // Starts directly in the Settings scene, where the sound label must read "on" before
            // any press.
            Player player = Start("Settings");
            player.Run(3);
            Assert.True(player.Shows("LabelSoundOnOff: \"on\""));

            player.Press("OnToggleSounds");
            Assert.True(player.Shows("LabelSoundOnOff: \"off\""));
            player.Press("OnToggleSounds");
            Assert.True(player.Shows("LabelSoundOnOff: \"on\""));

            player.Press("OnMainMenu");
            Assert.Equal("Menu", Engine.SceneName);
        }
    }
}
