/*
 * On state entry, activates the named menu through MenuManager, either at once or through
 * ActivateMenu with MenuDeactivationType.Deactivate, passing null for the second argument.
 */
using System;
using elbeRo.UI.Menu;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.UI
{
	[AddComponentMenu("UI/Activate Menu")]
	public sealed class ActivateMenu : AbstractMenuAction
	{
		[SerializeField]
		private bool immediately;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if(!immediately)
				MenuManager.Instance.ActivateMenu(menuName, null, MenuDeactivationType.Deactivate);
			else
				MenuManager.Instance.ActivateMenuImmediately(menuName, null);
		}
	}
}
