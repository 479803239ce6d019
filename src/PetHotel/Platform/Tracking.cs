using System.Collections.Generic;
using UnityEngine.Analytics;

namespace PetHotel.Platform
{
    /// <summary>
    /// The game's analytics events.
    /// </summary>
    public static class Tracking
    {
        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public static void LogStartscreenButtonEvent(string button)
        {
            Analytics.CustomEvent("Startscreen", new Dictionary<string, object> { { "button", button } });
        }
    }
}
