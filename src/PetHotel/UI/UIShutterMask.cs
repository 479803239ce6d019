/*
 * A full-screen shutter menu. Show first runs onShow, then tweens the mask in and calls onCovered
 * when it finishes. Hide tweens it out and then calls onHidden.
 */
using System;
using elbeRo.UI.Menu;
using elbeRo.UI.Transition;
using UnityEngine;

namespace PetHotel.UI
{
	[AddComponentMenu("PetHotel/UI/UI: ShutterMask")]
	public sealed class UIShutterMask : AbstractMenuSingleton<UIShutterMask>
	{
		public void Show(Action onShow, Action onCovered, bool tween)
		{
			if (onShow != null)
			{
				// Runs right away, before the mask starts to cover.
				onShow();
			}

			this.TweenIn(onCovered);
		}

		public void Hide(Action onHidden)
		{
			this.TweenOut(onHidden);
		}
	}
}
