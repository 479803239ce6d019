using elbeRo.UI.Menu;
using elbeRo.UI.Transition;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.UI
{
	[AddComponentMenu("UI/Hide Menu")]
	public sealed class HideMenu : AbstractMenuAction
	{
		[SerializeField]
		private bool immediately;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			Menu menu = MenuManager.Instance.GetMenu(menuName);
			// An unknown name or a destroyed menu is ignored.
			if(menu)
			{
				// With immediately set this calls Hide; otherwise it calls TweenOut.
				if(immediately)
					menu.Hide();
				else
					menu.TweenOut(null);
			}
		}
	}
}
