/*
 * Keeps at most one current non-dialog menu. Activating one by name hides the previous current
 * menu, while dialogs open on top and leave it unchanged. Deactivating clears the current menu if
 * it is the one being hidden. The tweened calls go through the MenuTransition extensions. The
 * immediate calls show or hide at once and invoke onComplete before returning.
 */
using System;
using UnityEngine;
using elbeRo.UI.Transition;

namespace elbeRo.UI.Menu
{
	public enum MenuDeactivationType
	{
		Deactivate,
	}

	/// <summary>
	/// Switches between the menus under it, which it finds by their GameObject's name; the current
	/// menu is the one that was activated last.
	/// </summary>
	[AddComponentMenu("elbeRo/UI/Menu Manager")]
	public class MenuManager : MonoBehaviourSingleton<MenuManager>
	{
		private Menu[] menus;

		public Menu CurrentMenu { get; private set; }

		public bool IsAnyDialogActive
		{
			get
			{
				return Array.Exists(menus, m => m.IsDialog && m.gameObject.activeSelf);
			}
		}

		private void Awake()
		{
			// The true argument includes inactive children, so hidden menus are found too. The
			// array is built once, so menus added under the manager later are not known to it.
			menus = GetComponentsInChildren<Menu>(true);
			// The starting current menu is the first active non-dialog child in hierarchy order,
			// or null if there is none.
			CurrentMenu = Array.Find(menus, m => !m.IsDialog && m.gameObject.activeSelf);
		}

		public Menu GetMenu(string name)
		{
			return Array.Find(menus, m => m.name == name);
		}

		public void ActivateMenu(string name, Action onComplete, MenuDeactivationType deactivationType)
		{
			// An unknown name gives null from GetMenu, which makes Activate throw a
			// NullReferenceException.
			Menu menu = Activate(name);
			menu.TweenIn(onComplete);
		}

		public void ActivateMenuImmediately(string name, Action onComplete)
		{
			Activate(name).Show(false);
			if(onComplete != null)
				onComplete();
		}

		public void DeactivateMenu(Menu menu, Action onComplete)
		{
			Forget(menu);
			menu.TweenOut(onComplete);
		}

		public void DeactivateMenuImmediately(Menu menu, Action onComplete)
		{
			Forget(menu);
			menu.Hide();
			if(onComplete != null)
				onComplete();
		}

		public void DeactivateMenuImmediately(string name, Action onComplete)
		{
			DeactivateMenuImmediately(GetMenu(name), onComplete);
		}

		private Menu Activate(string name)
		{
			Menu menu = GetMenu(name);
			if(!menu.IsDialog)
			{
				// The previous menu is hidden at once even on the tweened path, so it disappears
				// while the new menu scales in. Activating the current menu again does not hide
				// it.
				if(CurrentMenu && CurrentMenu != menu)
					CurrentMenu.Hide();
				CurrentMenu = menu;
			}
			return menu;
		}

		private void Forget(Menu menu)
		{
			// A dialog is never current, so deactivating a dialog leaves CurrentMenu unchanged.
			if(menu == CurrentMenu)
				CurrentMenu = null;
		}
	}
}
