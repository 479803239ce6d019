/*
 * Sends a Unity Analytics custom event named "Startscreen" whose "button" entry holds the given
 * button name.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

namespace PetHotel.Platform
{
    public static class Tracking
    {
        public static void LogStartscreenButtonEvent(string button)
        {
            Analytics.CustomEvent("Startscreen", new Dictionary<string, object> { { "button", button } });
        }
    }
}
