/*
 * Connects to the billing service. While it connects, it optionally shows a message box with no
 * buttons, and closes that box when the connect callback reports the result in IsConnected.
 */
using Billing;
using PetHotel.UI.Dialogs;
using UnityEngine;

namespace PetHotel.Platform.IAP
{
    [AddComponentMenu("PetHotel/Platform/IAP Manager")]
    public sealed class IAPManager : MonoBehaviourSingleton<IAPManager>
    {
        public bool IsConnected { get; private set; }

        public bool ShowConnectingDialogs { get; set; } = true;

        public void TryConnect()
        {
            // Captured once, so the callback closes the dialog only if this call opened it, even
            // if ShowConnectingDialogs changes meanwhile.
            bool showDialog = ShowConnectingDialogs;
            if (showDialog)
            {
                // Buttons 0 hides the Yes button, so the box can only be closed by code.
                UIMessageBoxYesNoDialog.Instance.Show("IAP.Connecting", "IAP.Connecting.Message", 0, null, null);
            }

            BillingService.Connect(connected =>
            {
                IsConnected = connected;
                if (showDialog)
                {
                    UIMessageBoxYesNoDialog.Instance.Close();
                }
            });
        }
    }
}
