/*
 * A message box whose title and message come from Localizer keys. The Yes button shows only when
 * its flag is set in the buttons argument.
 */
using System;
using elbeRo.UI.UGUI;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
	/// <summary>
	/// A localized message with the buttons asked for; each button closes it, then calls its
	/// action.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: MessageBoxYesNoDialog")]
	public sealed class UIMessageBoxYesNoDialog : AbstractDialog<UIMessageBoxYesNoDialog>
	{
		[Flags]
		public enum MessageBoxButtons
		{
			/// <summary>
			/// A flag value, so buttons are combined and tested bitwise.
			/// </summary>
			Yes = 1 << 0,
		}

		[SerializeField]
		private Text title;

		[SerializeField]
		private Text message;

		[SerializeField]
		private GameObject yesButton;

		/// <summary>
		/// Kept from the last Show so the click handler wired in Awake uses the current action.
		/// </summary>
		private Action yes;

		public void Show(string titleKey, string messageKey, MessageBoxButtons buttons, Action yes, Action no)
		{
			title.text = Localizer.Get(titleKey);
			message.text = Localizer.Get(messageKey);
			// Example: buttons 0 hides Yes, while MessageBoxButtons.Yes, which is 1, shows it.
			yesButton.SetActive((buttons & MessageBoxButtons.Yes) != 0);
			this.yes = yes;
			// Show() sets onClosed to null, so closing by any other way than Yes calls no action.
			Show();
		}

		protected override void Awake()
		{
			base.Awake();
			UGUIEventListener.Get(yesButton).onPointerClick += button =>
			{
				// Swaps the close callback for the yes action, so Close calls it only after the
				// dialog has closed.
				onClosed = yes;
				Close();
			};
		}
	}
}
