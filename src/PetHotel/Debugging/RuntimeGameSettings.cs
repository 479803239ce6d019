/*
 * Registers developer console commands, each handled by a method that takes the argument array and
 * returns the text to show. Registration sits in the static constructor, so it runs before any
 * member of the class is first used; calling the empty Initialize is enough to trigger it. Most
 * handlers act on the local player, player prefs or the stats display right away. The screenshot
 * command instead starts a coroutine that hides the console around the capture.
 */
using System.Collections;
using System.IO;
using System.Text;
using PetHotel.GameLogic;
using PetHotel.GameLogic.Player;
using UnityEngine;

namespace PetHotel.Debugging
{
    public static class RuntimeGameSettings
    {
        /*****************************************************************************/
        // Constructor and Deconstructor
        /*****************************************************************************/

        static RuntimeGameSettings()
        {
            DeveloperConsole.RegisterCommand("help", PrintHelp);
            DeveloperConsole.RegisterCommand("rosebud", AddCredits);
            DeveloperConsole.RegisterCommand("playerprefs", HandlePlayerPrefsCommands);
            DeveloperConsole.RegisterCommand("player", HandlePlayerCommands);
            DeveloperConsole.RegisterCommand("screenshot", HandleScreenshotCommands);
            DeveloperConsole.RegisterCommand("achievements", HandleAchievementsCommands);
            DeveloperConsole.RegisterCommand("stats", HandleStatsCommands);
        }

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public static void Initialize()
        {

        }

        /*****************************************************************************/
        // Protected / Private Methods
        /*****************************************************************************/

        private static string PrintHelp(string[] args)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("help\n");
            sb.Append("rosebud - 1000 credits\n");
            sb.Append("playerprefs - playerprefs commands\n");
            sb.Append("screenshot - screen shot commands\n");
            sb.Append("achievements - achievements commands\n");
            sb.Append("stats - game client stats commands\n");
            return sb.ToString();
        }

        private static string AddCredits(params string[] args)
        {
            // Adds a fixed 1000 credits on every call and ignores any arguments.
            LocalPlayer.Instance.AddCredits(1000);
            return "1000 Credits Added";
        }

        private static string HandlePlayerPrefsCommands(params string[] args)
        {
            // No arguments, or an unknown flag, fall through to the "try --help" hint.
            if (args.Length > 0)
            {
                if (args[0] == "--deleteall")
                {
                    PlayerPrefsManager.DeleteAll();
                    return "PlayerPrefs all deleted";
                }
                // --delete needs the key as the second argument; "--delete" on its own falls
                // through to the hint.
                if (args[0] == "--delete" && args.Length > 1)
                {
                    PlayerPrefsManager.DeleteKey(args[1]);
                    return "PlayerPrefs key deleted: " + args[1];
                }
                if (args[0] == "--help")
                {
                    return "--skip - skip tutorial";
                }
            }
            return "try --help";
        }

        private static string HandlePlayerCommands(params string[] args)
        {
            if (args.Length > 0)
            {
                // Both flags act on the LocalPlayer singleton; any other input gets the hint.
                if (args[0] == "--save")
                {
                    LocalPlayer.Instance.Save();
                    return "Savegame saved.";
                }
                if (args[0] == "--load")
                {
                    LocalPlayer.Instance.Load();
                    return "Savegame loaded.";
                }
            }
            return "try --help";
        }

        private static string HandleScreenshotCommands(params string[] args)
        {
            // Without --size the scale stays 1, and "--size 2" gives 2. A non-numeric value gives
            // 0, because TryParse writes 0 when it fails.
            int size = 1;
            if(args.Length > 1 && args[0] == "--size")
            {
                int.TryParse(args[1], out size);
            }
            // The capture runs as a coroutine so it can wait for the end of the frame. The command
            // returns an empty string at once, before the capture happens.
            Coroutine.Create(TakeScreenshot(size));
            return string.Empty;
        }

        private static IEnumerator TakeScreenshot(int size = 1)
        {
            // Hides the console, then waits for the end of the frame so the image is taken after a
            // frame drawn without it.
            DeveloperConsole.HideGUI = true;
            yield return new WaitForEndOfFrame();

            string now = System.DateTime.Now.ToString("yyyyMMdd");
            // The file name is the current date as eight digits (year, month, day), followed by
            // "_v" and the bundle version.
            string fileName = string.Format("{0}_v{1}", now, elbeRo.RuntimePlayerSettings.BundleVersion);
            ScreenshotCreator.PerformScreenshot(true, fileName, size);

            // Waits one more frame end before showing the console again, so it stays hidden
            // through the capture.
            yield return new WaitForEndOfFrame();
            DeveloperConsole.HideGUI = false;
        }

        private static string HandleAchievementsCommands(params string[] args)
        {
            return "try --help";
        }

        private static string HandleStatsCommands(params string[] args)
        {
            // An empty argument array becomes an empty string, so the switch falls through to the
            // hint instead of reading args[0].
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                case "--show":
                    int pShowStats = 0;
                    // "--show 0" turns the stats display off and any other number turns it on. A
                    // missing or non-numeric value breaks out to the hint.
                    if (args.Length > 1 && int.TryParse(args[1], out pShowStats))
                    {
                        DeveloperConsole.Instance.ShowStats(pShowStats != 0);
                        return "stats display enabled: " + (pShowStats != 0);
                    }
                    break;

            }
            return "try --help";
        }
    }
}
