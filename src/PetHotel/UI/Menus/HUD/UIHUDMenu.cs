using elbeRo.UI.Menu;
using UnityEngine;

namespace PetHotel.UI.Menus.HUD
{
    /// <summary>
    /// The menu shown while playing, named HUD.
    /// </summary>
    [AddComponentMenu("PetHotel/UI/Menus/HUD/UI: HUD")]
    public sealed class UIHUDMenu : AbstractMenuSingleton<UIHUDMenu>
    {
    }
}
