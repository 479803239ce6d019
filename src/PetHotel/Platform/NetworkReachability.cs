using UnityEngine;

namespace PetHotel.Platform
{
    /// <summary>
    /// Raised when Application.internetReachability has changed.
    /// </summary>
    public sealed class NetworkReachabilityEvent : GameEvent
    {
    }

    /// <summary>
    /// Watches Application.internetReachability and raises a NetworkReachabilityEvent on each
    /// change.
    /// </summary>
    [AddComponentMenu("PetHotel/Platform/Network Reachability Observer")]
    public sealed class NetworkReachabilityObserver : MonoBehaviour
    {
        /*****************************************************************************/
        // Members
        /*****************************************************************************/

        private NetworkReachability reachability;

        /*****************************************************************************/
        // Protected / Private Methods
        /*****************************************************************************/

        private void Awake()
        {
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
