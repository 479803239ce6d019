/*
 * Polls Application.internetReachability every frame and raises a NetworkReachabilityEvent when
 * the value differs from the last one seen. The event has no data, so listeners read the current
 * reachability themselves.
 */
using UnityEngine;

namespace PetHotel.Platform
{
    public sealed class NetworkReachabilityEvent : GameEvent
    {
    }

    [AddComponentMenu("PetHotel/Platform/Network Reachability Observer")]
    public sealed class NetworkReachabilityObserver : MonoBehaviour
    {
        private NetworkReachability reachability;

        private void Awake()
        {
            // Taken in Awake as the starting value, so the first state seen raises no event.
            reachability = Application.internetReachability;
        }

        private void Update()
        {
            if (reachability != Application.internetReachability)
            {
                reachability = Application.internetReachability;
                EventSystem.Instance.Raise<NetworkReachabilityEvent>(e => { });
            }
        }
    }
}
