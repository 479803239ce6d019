/*
 * Tests the menu state-machine actions and the interactable helpers on a small scene: a
 * MenuManager holding MainMenu and a hidden Options menu. Each action runs through
 * StatemachineTest.Run in a one-state machine. The tests then step the engine so tweened
 * transitions can finish before checking activeSelf, scale and MenuManager.CurrentMenu.
 */
using elbeRo.Statemachine;
using elbeRo.Statemachine.Actions.UI;
using elbeRo.UI.Menu;
using elbeRo.UI.UGUI;
using PetHotel.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace PetHotel.Tests
{
    public class MenuTests : StatemachineTest
    {
        private readonly Menu main, options;

        public MenuTests()
        {
            // The manager object stays inactive until both menus are parented under it and Options
            // is hidden. MenuManager is added while the object is inactive, so it only starts on
            // activation, with its children already in place.
            GameObject manager = new GameObject("MenuManager");
            manager.SetActive(false);
            main = new GameObject("MainMenu").AddComponent<Menu>();
            options = new GameObject("Options").AddComponent<Menu>();
            main.transform.SetParent(manager.transform);
            options.transform.SetParent(manager.transform);
            options.gameObject.SetActive(false);
            manager.AddComponent<MenuManager>();
            manager.SetActive(true);
        }

        private void RunAction<T>(string menuName, bool immediately) where T : AbstractMenuAction
        {
            // Each call builds and starts a new one-state machine holding one action with the
            // given menuName and immediately fields. Run steps one frame, so the action's entry
            // has already run when this returns.
            Run(new StatemachineParameter[0], State(New<T>(("menuName", menuName), ("immediately", immediately))));
        }

        /// <summary>
        /// An immediate switch completes within one frame, while a tweened switch needs 15 frames
        /// to finish.
        /// </summary>
        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 15)]
        public void ActivateAndDeactivateMenuSwitchTheCurrentMenu(bool immediately, int frames)
        {
            RunAction<ActivateMenu>("Options", immediately);
            Engine.Step(frames);
            Assert.True(options.gameObject.activeSelf);
            Assert.False(main.gameObject.activeSelf);
            Assert.Same(options, MenuManager.Instance.CurrentMenu);
            Assert.Equal(Vector3.one, options.transform.localScale);

            RunAction<DeactivateMenu>("", immediately);
            Engine.Step(frames);
            Assert.False(options.gameObject.activeSelf);
            Assert.Null(MenuManager.Instance.CurrentMenu);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ShowAndHideMenuAtOnceOrTweened(bool immediately)
        {
            RunAction<ShowMenu>("Options", immediately);
            Assert.True(options.gameObject.activeSelf);
            // Right after ShowMenu, the scale is already one only when the show is immediate. A
            // tweened show starts below one and reaches it within 15 frames.
            Assert.Equal(immediately, options.transform.localScale == Vector3.one);
            Engine.Step(15);
            Assert.Equal(Vector3.one, options.transform.localScale);

            RunAction<HideMenu>("Options", immediately);
            // A tweened HideMenu keeps the menu active until its tween ends, so activeSelf is
            // still true directly after the action runs.
            Assert.Equal(!immediately, options.gameObject.activeSelf);
            Engine.Step(15);
            Assert.False(options.gameObject.activeSelf);
        }

        [Fact]
        public void SetInteractableStopsTheButtonsClicks()
        {
            GameObject button = new GameObject("Play");
            int clicks = 0;
            UGUIEventListener.Get(button).onPointerClick += go => clicks++;
            ExecuteEvents.Click(button);

            // After the SetInteractable action runs on the button, the second click is ignored.
            // The click count therefore stays at the one click made before.
            Run(new StatemachineParameter[0], State(New<SetInteractable>(("button", new GameObjectParameter { Value = button }))));
            ExecuteEvents.Click(button);

            Assert.False(UGUIEventListener.Get(button).Interactable);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void WindowExtensionSetsTheInteractableOfTheMenusButtons()
        {
            GameObject[] buttons = new GameObject[3];
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i] = new GameObject("Button" + i);
                buttons[i].transform.SetParent(main.transform);
                UGUIEventListener.Get(buttons[i]);
            }
            bool Interactable(int i) => UGUIEventListener.Get(buttons[i]).Interactable;

            main.SetInteractable(false);
            Assert.False(Interactable(0) || Interactable(1) || Interactable(2));
            // SetInteractableExcluding changes every button under the menu except the one given,
            // so button 1 stays non-interactable. The two calls after it take a single button,
            // given either as a GameObject or as its UGUIEventListener.
            main.SetInteractableExcluding(true, buttons[1]);
            Assert.True(Interactable(0) && !Interactable(1) && Interactable(2));
            main.SetInteractable(true, buttons[1]);
            Assert.True(Interactable(1));
            main.SetInteractable(false, UGUIEventListener.Get(buttons[2]));
            Assert.False(Interactable(2));
        }
    }
}
