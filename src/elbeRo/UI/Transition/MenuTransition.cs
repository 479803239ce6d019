/*
 * Scales a menu in from zero or out to zero over a quarter second using GoKit tweens, and calls
 * onComplete once the tween ends.
 */
using System;
using UnityEngine;

namespace elbeRo.UI.Transition
{
	public static class MenuTransition
	{
		private const float duration = 0.25f;

		public static void TweenIn(this Menu.Menu menu, Action onComplete)
		{
			menu.gameObject.SetActive(true);
			// The scale is set to zero before the tween starts, so a menu that was already visible
			// also pops in from nothing.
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
				// The scale is put back to one after hiding, so a later immediate Show displays
				// the menu at full size.
				menu.transform.localScale = Vector3.one;
				if(onComplete != null)
					onComplete();
			}));
		}
	}
}
