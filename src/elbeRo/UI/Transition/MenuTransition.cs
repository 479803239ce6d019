using System;
using UnityEngine;

namespace elbeRo.UI.Transition
{
	/// <summary>
	/// The animated show and hide of a menu: it scales in from nothing, or out to nothing.
	/// </summary>
	public static class MenuTransition
	{
		private const float duration = 0.25f;

		public static void TweenIn(this Menu.Menu menu, Action onComplete)
		{
			menu.gameObject.SetActive(true);
			menu.transform.localScale = Vector3.zero;
			Go.to(menu.transform, duration, new GoTweenConfig().scale(Vector3.one).onComplete(t =>
			{
				if(onComplete != null)
					onComplete();
			}));
		}

		public static void TweenOut(this Menu.Menu menu, Action onComplete)
		{
			Go.to(menu.transform, duration, new GoTweenConfig().scale(Vector3.zero).onComplete(t =>
			{
				menu.gameObject.SetActive(false);
				menu.transform.localScale = Vector3.one;
				if(onComplete != null)
					onComplete();
			}));
		}
	}
}
