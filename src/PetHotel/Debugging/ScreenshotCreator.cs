/*
 * Saves a PNG of the screen under the persistent data path and can log the path.
 */
using System.IO;
using UnityEngine;

namespace PetHotel.Debugging
{
    public static class ScreenshotCreator
    {
        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public static void PerformScreenshot(bool log, string fileName, int size)
        {
            string path = Path.Combine(Application.persistentDataPath, fileName + ".png");
            // size multiplies the resolution, e.g. 2 on a 1280x720 screen gives 2560x1440.
            ScreenCapture.CaptureScreenshot(path, size);
            if (log)
            {
                Debug.Log("Screenshot saved: " + path);
            }
        }
    }
}
