using elbeRo.UI.Menu;
using PetHotel.GameLogic.Items;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Menus.MinigameEnclosure
{
    /// <summary>
    /// The menu of the enclosure minigame.
    /// </summary>
    [AddComponentMenu("PetHotel/UI/Menus/MinigameEnclosure/UI: MinigameEnclosure")]
    public sealed class UIMinigameEnclosure : AbstractMenuSingleton<UIMinigameEnclosure>
    {
        [SerializeField]
        private Image collectedItem;

        /// <summary>
        /// Shows the item last collected.
        /// </summary>
        public void HighlightCollect(ItemRecord record)
        {
            collectedItem.sprite = record.ItemSettings.SmallIcon;
        }
    }
}
