using System;
using elbeRo.UI.Menu;
using elbeRo.UI.Transition;
using UnityEngine;

namespace PetHotel.UI
{
    [AddComponentMenu("PetHotel/UI/UI: ShutterMask")]
    public sealed class UIShutterMask : AbstractMenuSingleton<UIShutterMask>
    {
        /// <summary>
        /// Calls onShow, covers the screen (tweened or at once), then calls onCovered.
        /// </summary>
        public void Show(Action onShow, Action onCovered, bool tween)
        {
            if (onShow != null)
            {
                onShow();
            }

            if (tween)
            {
                this.TweenIn(onCovered);
            }
            else
            {
                Show(false);
                if (onCovered != null)
                {
                    onCovered();
                }
            }
        }

        public void Hide(Action onHidden)
        {
            this.TweenOut(onHidden);
        }
    }
}
