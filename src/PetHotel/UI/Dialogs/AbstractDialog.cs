using System;
using elbeRo.UI.Menu;
using elbeRo.UI.UGUI;
using UnityEngine;

namespace PetHotel.UI.Dialogs
{
    /// <summary>
    /// A dialog: a menu shown over the current menu, closed by its close button.
    /// </summary>
    public abstract class AbstractDialog<T> : AbstractMenuSingleton<T> where T : Menu
    {
        [SerializeField]
        private GameObject closeButton;

        /// <summary>
        /// Called once the dialog is closed.
        /// </summary>
        protected Action onClosed;

        public override bool IsDialog => true;

        public void Show()
        {
            Show(null, null);
        }

        /// <summary>
        /// Opens the dialog; onShown is called once it is open, onClosed once it is closed again.
        /// </summary>
        public void Show(Action onShown, Action onClosed)
        {
            this.onClosed = onClosed;
            MenuManager.Instance.ActivateMenu(name, onShown, MenuDeactivationType.Deactivate);
        }

        public void Close()
        {
            MenuManager.Instance.DeactivateMenu(this, onClosed);
        }

        protected override void Awake()
        {
            base.Awake();
            if (closeButton)
            {
                UGUIEventListener.Get(closeButton).onPointerClick += button => Close();
            }
        }
    }
}
