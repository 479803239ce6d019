/*
 * A singleton console component that collects typed characters into a line and, on Enter, runs
 * that line against a table of named commands. The table is static, so commands can be registered
 * before any console exists; each reply replaces the output Text. The component also shows or
 * hides its GUI object through HideGUI. While the Stats Text is active, it shows the frame rate on
 * each Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.Debugging
{
    /// <summary>
    /// Runs the commands typed into the game: a line is the command's name and its words; the
    /// command's reply is shown and logged.
    /// </summary>
    [AddComponentMenu("PetHotel/Debugging/Developer Console")]
    public sealed class DeveloperConsole : MonoBehaviourSingleton<DeveloperConsole>
    {
        /*****************************************************************************/
        // Members
        /*****************************************************************************/

        private static readonly Dictionary<string, Func<string[], string>> commands = new Dictionary<string, Func<string[], string>>();

        /// <summary>
        /// Kept static so that the flag holds even while no console instance is found.
        /// </summary>
        private static bool hideGUI;

        [SerializeField]
        private GameObject gui;

        [SerializeField]
        private Text output;

        [SerializeField]
        private Text stats;

        private string line = string.Empty;

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public static bool HideGUI
        {
            get { return hideGUI; }
            set
            {
                hideGUI = value;
                // Without an instance only the flag changes, and the GUI object is left as it is.
                if (Instance)
                {
                    Instance.gui.SetActive(!value);
                }
            }
        }

        public static void RegisterCommand(string name, Func<string[], string> command)
        {
            // Registering a name again replaces the earlier command.
            commands[name] = command;
        }

        public void ShowStats(bool show)
        {
            stats.gameObject.SetActive(show);
        }

        /*****************************************************************************/
        // Protected / Private Methods
        /*****************************************************************************/

        private void Awake()
        {
            RuntimeGameSettings.Initialize();
        }

        private void Update()
        {
            foreach (char c in Input.inputString)
            {
                // Either line-ending character ends the line, and the buffer is cleared before
                // Execute runs.
                if (c == '\n' || c == '\r')
                {
                    string typed = line;
                    line = string.Empty;
                    Execute(typed);
                }
                else
                {
                    line += c;
                }
            }

            if (stats.gameObject.activeSelf)
            {
                // The rounded reciprocal of the unscaled frame time, e.g. 0.02 s gives FPS 50;
                // using unscaled time keeps time scaling from changing it.
                stats.text = "FPS " + Mathf.Round(1f / Time.unscaledDeltaTime);
            }
        }

        private void Execute(string text)
        {
            // A run of spaces splits as one, so "give  item" has two words; a blank line does
            // nothing.
            string[] words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }

            Func<string[], string> command;
            // words[1..] holds the arguments without the command name, and is empty when none are
            // typed.
            string reply = commands.TryGetValue(words[0], out command) ? command(words[1..]) : "Unknown command: " + words[0];
            output.text = reply;
            // An empty reply clears the output but isn't logged.
            if (reply.Length > 0)
            {
                Debug.Log(reply);
            }
        }
    }
}
