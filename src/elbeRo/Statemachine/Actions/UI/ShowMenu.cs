/*
 * On state entry, looks up the named menu through MenuManager and does nothing when no menu comes
 * back; otherwise it shows it at once or tweens it in.
 */
using elbeRo.UI.Menu;
using elbeRo.UI.Transition;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.UI
{
	[AddComponentMenu("UI/Show Menu")]
	public sealed class ShowMenu : AbstractMenuAction
	{
		[SerializeField]
		private bool immediately;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			Menu menu = MenuManager.Instance.GetMenu(menuName);
			if(menu)
			{
				// With immediately set this calls Show(false); otherwise it calls TweenIn.
				if(immediately)
					menu.Show(false);
				else
					menu.TweenIn(null);
			}
		}
	}
}
