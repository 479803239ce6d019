/*
 * Links an animal's record and agent to one controller and turns events on that animal into
 * inventory changes and on-screen feedback. Dropping an item adds it to the local player's
 * inventory first, then animates a label and item icons from the animal's spot on the UI canvas
 * toward a target taken from the item's settings. Satisfaction changes show a signed label with an
 * icon for the current satisfaction level. Treat and reaction requests go straight to the agent,
 * and the bool operators let a controller reference be tested for null directly in conditions.
 */
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Minigames;
using PetHotel.GameLogic.Minigames.Statemachine;
using PetHotel.GameLogic.Player;
using PetHotel.UI;
using PetHotel.UI.Menus;
using PetHotel.UI.Menus.HUD;
using PetHotel.UI.Menus.MinigameEnclosure;
using UnityEngine;

namespace PetHotel.GameLogic.Animals
{
    public sealed class AnimalController : AbstractAgentController, IMinigameTarget
    {
        #region Constructor

        public AnimalController(AnimalRecord record, AbstractAnimalAgent agent)
            : base(record, agent)
        {
            // Back-references are set after the base constructor runs, so the record and the agent
            // both reach this same controller.
            record.Controller = this;
            agent.Controller = this;
        }

        #endregion

        #region Properties

        public AbstractAnimalAgent AnimalAgent
        {
            get { return (AbstractAnimalAgent)Agent; }
        }

        public AnimalRecord AnimalRecord
        {
            get { return (AnimalRecord)Record; }
        }

        public override MinigameRuntime CurrentMinigameRuntime { get; set; }

        public bool IsInteractable
        {
            get { return AnimalAgent.IsInteractable; }
            set { AnimalAgent.IsInteractable = value; }
        }

        #endregion

        #region Public methods

        public void DropItem(ItemSettings itemSettings)
        {
            ItemRecord record = new ItemRecord(itemSettings);
            // The item goes into the inventory before any animation starts, so the player's record
            // holds the drop while the messages are still showing.
            LocalPlayer.Instance.Record.AddItem(record);

            // With a Count of 3 this gives "x3 " followed by the localized item name.
            string label = "x" + record.Count + " " + record.GetLocalizedName();
            // The start point is the animal's world position projected onto the canvas rect, so
            // both messages begin at the animal on screen.
            Vector3 startPosition = AnimalAgent.cachedGameObject
                                               .WorldToPointOnRectTransform(
                                                   UICanvas.Instance.cachedRectTransform);
            Vector3 targetPosition = UICanvas.GetTargetPosition(itemSettings);

            UICanvas.ShowItemCollectMessage(
                null,
                label,
                itemSettings.PickSound,
                null,
                startPosition,
                targetPosition);
            Coroutine.Create(
                UICanvas.ShowItemsCollectMessage(
                    itemSettings.SmallIcon,
                    record.Count,
                    null,
                    record.ItemSettings.RewardSound,
                    startPosition,
                    targetPosition,
                    0.1f,
                    () =>
                    {
                        // This callback is handed to the coroutine and highlights the collected
                        // record in both the HUD and the minigame enclosure menus.
                        UIHUDMenu.Instance.HighlightCollect(record);
                        UIMinigameEnclosure.Instance.HighlightCollect(record);
                    }),
                true);
        }

        public void DropRandomItem()
        {
            DropItem(GameSettings.GetRandomItem());
        }

        public void OnAddRemoveSatisfaction(int points, bool added)
        {
            // The icon follows the record's satisfaction as read at call time, not the size of the
            // change.
            Sprite icon = GameSettings.GetSatisfactionIcon(AnimalRecord.Satisfaction);
            // The sign comes from points alone: 5 gives "+5", -3 gives "-3", and 0 gives "-0".
            string label = (points > 0 ? "+" : "-") + Mathf.Abs(points);
            Vector3 startPosition = AnimalAgent.cachedGameObject
                                               .WorldToPointOnRectTransform(
                                                   UICanvas.Instance.cachedRectTransform);
            UICanvas.ShowSatisfactionMessage(icon, label, startPosition);
        }

        #region operators

        public static implicit operator bool(AnimalController obj)
        {
            // ReferenceEquals tests for null without going through any equality operator, so using
            // a controller as a condition is a plain null test.
            return !ReferenceEquals(obj, null);
        }

        /// <summary>
        /// C# requires true and false to be declared together; they mirror the implicit conversion,
        /// so a controller counts as true exactly when it is not null.
        /// </summary>
        public static bool operator true(AnimalController obj)
        {
            return !ReferenceEquals(obj, null);
        }

        public static bool operator false(AnimalController obj)
        {
            return ReferenceEquals(obj, null);
        }

        #endregion

        #endregion

        #region Agent actions

        public void GiveTreat(ItemRecord treatItem)
        {
            AnimalAgent.GiveTreat(treatItem);
        }

        public void React()
        {
            AnimalAgent.React();
        }

        #endregion
    }
}
