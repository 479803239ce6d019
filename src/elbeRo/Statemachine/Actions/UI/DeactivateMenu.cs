/*
 * On state entry, deactivates a menu through MenuManager, either at once or through the regular
 * DeactivateMenu call.
 */
using System;
using elbeRo.UI.Menu;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.UI
{
	[AddComponentMenu("UI/Deactivate Menu")]
	public sealed class DeactivateMenu : AbstractMenuAction
	{
		[SerializeField]
		private bool immediately;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// An empty or null menuName selects the manager's current menu instead of a lookup by
			// name.
			Menu menu = !string.IsNullOrEmpty(menuName) ? MenuManager.Instance.GetMenu(menuName) : MenuManager.Instance.CurrentMenu;
			if(!immediately)
				MenuManager.Instance.DeactivateMenu(menu, null);
			else
				MenuManager.Instance.DeactivateMenuImmediately(menu, null);
		}
	}
}
