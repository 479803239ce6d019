/*
 * Two dialogs with only the base dialog behaviour. Each is its own singleton type.
 */
using UnityEngine;

namespace PetHotel.UI.Dialogs
{
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: OptionsDialog")]
	public sealed class UIOptionsDialog : AbstractDialog<UIOptionsDialog>
	{
	}

	[AddComponentMenu("PetHotel/UI/Dialogs/UI: IAPShopDialog")]
	public sealed class UIIAPShopDialog : AbstractDialog<UIIAPShopDialog>
	{
	}
}
