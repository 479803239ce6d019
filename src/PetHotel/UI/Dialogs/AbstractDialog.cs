/*
 * Base for singleton dialogs shown through MenuManager. Show stores the close callback and
 * activates the menu by this object's name. Close deactivates it and hands over the stored
 * callback. An optional close button is wired in Awake to call Close.
 */
using System;
using elbeRo.UI.Menu;
using elbeRo.UI.UGUI;
using UnityEngine;

namespace PetHotel.UI.Dialogs
{
	public abstract class AbstractDialog<T> : AbstractMenuSingleton<T> where T : Menu
	{
		[SerializeField]
		private GameObject closeButton;

		/// <summary>
		/// Replaced on every Show. Show() with no arguments sets it to null, so a later Close calls
		/// nothing.
		/// </summary>
		protected Action onClosed;

		public override bool IsDialog => true;

		public void Show()
		{
			Show(null, null);
		}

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
			// The close button is optional. Without one, the dialog is closed only by code.
			if (closeButton)
			{
				UGUIEventListener.Get(closeButton).onPointerClick += button => Close();
			}
		}
	}
}
