// Stands in for the platform's store (billing): it connects a frame after it is asked when the
// device has a network, and sells nothing.
using System;
using System.Collections;
using UnityEngine;

namespace Billing
{
    public static class BillingService
    {
        public static void Connect(Action<bool> onResult)
        {
            Coroutine.Create(ConnectLater(onResult));
        }

        private static IEnumerator ConnectLater(Action<bool> onResult)
        {
            yield return null;
            bool connected = Application.internetReachability != NetworkReachability.NotReachable;
            Debug.Log("Store: connected " + connected);
            onResult(connected);
        }
    }
}
