using elbeRo.UI.Menu;
using PetHotel.GameLogic.Items;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Menus.HUD
{
    /// <summary>
    /// The menu shown while playing, named HUD; collected items fly to its collect target.
    /// </summary>
    [AddComponentMenu("PetHotel/UI/Menus/HUD/UI: HUD")]
    public sealed class UIHUDMenu : AbstractMenuSingleton<UIHUDMenu>
    {
        [SerializeField]
        private Image collectTarget;

        public Image CollectTarget => collectTarget;

        /// <summary>
        /// Shows the item last collected on the collect target.
        /// </summary>
        public void HighlightCollect(ItemRecord record)
        {
            collectTarget.sprite = record.ItemSettings.SmallIcon;
        }
    }
}
