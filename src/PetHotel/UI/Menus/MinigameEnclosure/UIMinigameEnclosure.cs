/*
 * Minigame enclosure menu. HighlightCollect shows the small icon of the collected item in its
 * image, replacing any sprite shown before.
 */
using elbeRo.UI.Menu;
using PetHotel.GameLogic.Items;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Menus.MinigameEnclosure
{
	[AddComponentMenu("PetHotel/UI/Menus/MinigameEnclosure/UI: MinigameEnclosure")]
	public sealed class UIMinigameEnclosure : AbstractMenuSingleton<UIMinigameEnclosure>
	{
		[SerializeField]
		private Image collectedItem;

		public void HighlightCollect(ItemRecord record)
		{
			collectedItem.sprite = record.ItemSettings.SmallIcon;
		}
	}
}
