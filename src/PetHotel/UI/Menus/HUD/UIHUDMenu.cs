/*
 * The HUD menu. Its collect target image shows the small icon of a collected item, and
 * UICanvas.GetTargetPosition uses this image's position as the point collected items fly to.
 */
using elbeRo.UI.Menu;
using PetHotel.GameLogic.Items;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Menus.HUD
{
	[AddComponentMenu("PetHotel/UI/Menus/HUD/UI: HUD")]
	public sealed class UIHUDMenu : AbstractMenuSingleton<UIHUDMenu>
	{
		[SerializeField]
		private Image collectTarget;

		public Image CollectTarget => collectTarget;

		public void HighlightCollect(ItemRecord record)
		{
			collectTarget.sprite = record.ItemSettings.SmallIcon;
		}
	}
}
