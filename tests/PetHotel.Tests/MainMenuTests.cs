/*
 * Checks the main menu through the test host and the stubbed platform, reading results from logged
 * lines such as Store:, Social:, Analytics: and Android:. It covers what Start shows and how the
 * store connection follows reachability, and the Play handover to the HUD. It also covers sign-in
 * before the achievements overlay, the shop without a connection, when the back key backgrounds
 * the app, and credit number formatting.
 */
using System;
using System.Linq;
using PetHotel.Events.Player;
using PetHotel.Extensions;
using PetHotel.Platform.IAP;
using PetHotel.UI.Menus.MainMenu;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace PetHotel.Tests
{
    public class MainMenuTests : SceneTest
    {
        [Fact]
        public void StartSetsTheIconConnectsQuietlyAndRetriesOnReachabilityWhileEnabled()
        {
            Application.internetReachability = NetworkReachability.NotReachable;
            // Starting unreachable gives the quiet connect that logs False, with no message box.
            // The switch to a LAN gives the retry that logs True. The drop to NotReachable adds no
            // Store line, and after PlayButton the last switch must not add one either, as the
            // three expected lines below show.
            string output = RunHost("screen\nnet ReachableViaLocalAreaNetwork\nnet NotReachable\nclick PlayButton\nnet ReachableViaLocalAreaNetwork\n");

            Assert.Equal("Sprites/Achievements", UIMainMenu.Instance.GetComponentInChildren<Image>(true).sprite.name);
            Assert.DoesNotContain("MessageBox", output);
            Assert.Equal(new[] { "CrossPromo: Banner", "Store: connected False", "Store: connected True" }, output.Split('\n').Where(l => l.StartsWith("Store") || l.StartsWith("Cross")).Select(l => l.Trim()));
            Assert.True(IAPManager.Instance.IsConnected);
        }

        [Fact]
        public void PlayCoversTheScreenSwitchesToTheHudAndLoadsThePlayer()
        {
            int initialized = 0;
            Action<PlayerInitializedEvent> onInitialized = e => initialized++;
            EventSystem.Instance.AddListener(onInitialized);
            RunHost("");
            // Searches two levels above the menu and includes inactive objects, because several of
            // the looked-up objects are hidden at different points of the test.
            GameObject Find(string name) => UIMainMenu.Instance.transform.parent.parent.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
            ExecuteEvents.Click(Find("PlayButton"));
            // Five frames after Play, the shutter covers the screen while the main menu is still
            // active. The OptionsButton click during this handover must not leave Options open
            // after the further 50 frames.
            Engine.Step(5);
            Assert.True(Find("ShutterMask").activeSelf && Find("MainMenu").activeSelf);
            ExecuteEvents.Click(Find("OptionsButton"));
            Engine.Step(50);
            EventSystem.Instance.RemoveListener(onInitialized);

            Assert.False(Find("MainMenu").activeSelf || Find("ShutterMask").activeSelf || Find("Options").activeSelf);
            Assert.True(Find("HUD").activeSelf);
            Assert.Equal(1, initialized);
        }

        [Theory]
        [InlineData(true, true, "Social: achievements overlay")]
        [InlineData(false, true, "Social: signed in True\nSocial: achievements overlay")]
        [InlineData(false, false, "Social: signed in False\n")]
        public void AchievementsOpenTheOverlaySigningInFirst(bool signedIn, bool signInSucceeds, string expected)
        {
            Social.localUser.signInSucceeds = signInSucceeds;
            if (signedIn)
                Social.localUser.Authenticate(success => { });
            string output = RunHost("click AchievementsButton\n");

            // The analytics line comes right before the Social lines. A successful sign-in ends
            // the output with a newline after the overlay line. The failing case already ends with
            // its newline in the expected text.
            Assert.EndsWith("Analytics: Startscreen button=Achievements\n" + expected + (signInSucceeds ? "\n" : ""), output);
        }

        [Fact]
        public void AchievementsReachedWhileSignedOutAreReportedAfterSignIn()
        {
            Social.localUser.signInSucceeds = false;
            RunHost("click PlayButton\n");
            PetHotel.GameLogic.Player.LocalPlayer.Instance.AddCredits(1000);
            PetHotel.Platform.Social.Achievements.AchievementsManager.Instance.CheckAllAchievements(false);
            Social.localUser.signInSucceeds = true;
            // Resetting the engine and running the host again restarts the game with sign-in now
            // working. The achievement reached while signed out must therefore be reported right
            // after the new sign-in, before the overlay opens.
            Engine.Reset();
            string output = RunHost("click AchievementsButton\n");

            Assert.Contains("Social: signed in True\nSocial: achievement achievement_rich 100\nSocial: achievements overlay", output);
        }

        [Theory]
        [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, false, "    Shop\n")]
        [InlineData(NetworkReachability.NotReachable, true, "    Shop\n")]
        [InlineData(NetworkReachability.NotReachable, false, "Title: Shop\n      Message: No connection to the store. Try again?\n      Yes\n")]
        public void ShopOpensWithTheStoreOrSaysThereIsNoConnection(NetworkReachability reachability, bool editor, string expected)
        {
            Application.internetReachability = reachability;
            Application.isEditor = editor;
            string output = RunHost("screen\nclick ShopButton\nscreen\nclick Yes\n");

            Assert.Contains(expected, output);
            // Counts the Store: connected lines. Only an unreachable store outside the editor
            // shows the message box, and clicking Yes there retries the connection, giving two
            // lines instead of one.
            Assert.Equal(reachability == NetworkReachability.NotReachable && !editor ? 2 : 1, output.Split("Store: connected").Length - 1);
        }

        [Theory]
        [InlineData("key Escape\n", false, true)]
        [InlineData("key Escape\n", true, false)]
        [InlineData("click OptionsButton\nkey Escape\n", false, false)]
        [InlineData("click MoreGamesButton\nkey Escape\n", false, false)]
        public void BackKeyOnTheMainMenuSendsTheAppToTheBackground(string input, bool editor, bool expected)
        {
            Application.isEditor = editor;
            // Escape backgrounds the app only while the main menu itself is showing outside the
            // editor. With Options or More Games open, Escape does not background it.
            Assert.Equal(expected, RunHost(input).Contains("Android: com.unity3d.player.UnityPlayer.currentActivity.moveTaskToBack(True)"));
        }

        [Fact]
        public void ToCreditsWritesTheNumberInTheCultureOfCultureInfo()
        {
            Assert.Equal("1,234,567", 1234567.ToCredits());
            Assert.Equal("1.234.567", 1234567.ToCredits("de-DE"));
        }
    }
}
