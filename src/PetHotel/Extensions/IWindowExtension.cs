/*
 * Extension methods that set the Interactable flag on UGUIEventListener components. Some take an
 * explicit list of objects or listeners; the others scan every listener under a window, optionally
 * skipping one object. The list overloads use Unity's object truth test to skip null or destroyed
 * entries. The scanning overloads need the window to be a MonoBehaviour, because they search its
 * children.
 */
using elbeRo.UI.Menu;
using elbeRo.UI.UGUI;
using UnityEngine;

namespace PetHotel.Extensions
{
    public static class IWindowExtension
    {
        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public static void SetInteractable(this IWindow window, bool interactable, params GameObject[] buttons)
        {
            for(int i = 0, cnt = buttons.Length; i < cnt; ++i)
            {
                GameObject button = buttons[i];
                if (button)
                {
                    UGUIEventListener.Get(button).Interactable = interactable;
                }
            }
        }

        /// <summary>
        /// When no buttons are passed, C# picks this overload over the params ones, because it
        /// applies without params expansion.
        /// </summary>
        public static void SetInteractable(this IWindow window, bool interactable)
        {
            UGUIEventListener[] buttons = (window as MonoBehaviour).GetComponentsInChildren<UGUIEventListener>();
            foreach(UGUIEventListener button in buttons)
            {
                button.Interactable = interactable;
            }
        }

        public static void SetInteractableExcluding(this IWindow window, bool interactable, GameObject exclcuding)
        {
            // GetComponentsInChildren includes the window's own object but, by default, only
            // active objects, so inactive buttons keep their current state.
            UGUIEventListener[] buttons = (window as MonoBehaviour).GetComponentsInChildren<UGUIEventListener>();
            foreach (UGUIEventListener button in buttons)
            {
                if(button.gameObject != exclcuding)
                {
                    button.Interactable = interactable;
                }
            }
        }

        public static void SetInteractable(this IWindow window, bool interactable, params UGUIEventListener[] buttons)
        {
            for (int i = 0, cnt = buttons.Length; i < cnt; ++i)
            {
                UGUIEventListener button = buttons[i];
                if (button)
                {
                    button.Interactable = interactable;
                }
            }
        }
    }
}
