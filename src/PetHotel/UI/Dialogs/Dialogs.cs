using UnityEngine;

namespace PetHotel.UI.Dialogs
{
    /// <summary>
    /// The game's options.
    /// </summary>
    [AddComponentMenu("PetHotel/UI/Dialogs/UI: OptionsDialog")]
    public sealed class UIOptionsDialog : AbstractDialog<UIOptionsDialog>
    {
    }

    /// <summary>
    /// The in-app purchase shop.
    /// </summary>
    [AddComponentMenu("PetHotel/UI/Dialogs/UI: IAPShopDialog")]
    public sealed class UIIAPShopDialog : AbstractDialog<UIIAPShopDialog>
    {
    }
}
