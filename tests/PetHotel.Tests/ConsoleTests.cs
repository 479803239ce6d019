/*
 * Drives the developer console through the test host. Each test feeds script lines such as type,
 * click and screen to Program.Main through RunHost, or passes a single line to Program.Handle. It
 * then checks the console reply, the saved player record, the PlayerPrefs keys, the screenshot
 * file or the stats overlay. Each test inherits a fresh scene and data folder from SceneTest, so
 * saves and screenshots do not carry between tests.
 */
using System.IO;
using PetHotel.Debugging;
using PetHotel.GameLogic.Player;
using UnityEngine;
using Xunit;

namespace PetHotel.Tests
{
    public class ConsoleTests : SceneTest
    {
        [Theory]
        [InlineData("help", "help\nrosebud - 1000 credits\nplayerprefs - playerprefs commands\nscreenshot - screen shot commands\nachievements - achievements commands\n")]
        [InlineData("playerprefs", "try --help")]
        [InlineData("playerprefs --help", "--skip - skip tutorial")]
        [InlineData("playerprefs --delete", "try --help")]
        [InlineData("achievements", "try --help")]
        [InlineData("stats", "try --help")]
        [InlineData("stats --show on", "try --help")]
        [InlineData("hello world", "Unknown command: hello")]
        public void CommandsReplyInTheConsole(string command, string reply)
        {
            // The trailing screen line prints the scene after the command. The assertion cuts the
            // output at the first ConsoleOutput: marker and checks only that the text starts with
            // the reply, so a reply such as try --help only has to be a prefix.
            string output = RunHost("type " + command + "\nscreen\n");
            Assert.StartsWith("ConsoleOutput: " + reply, output.Substring(output.IndexOf("ConsoleOutput: ")));
        }

        [Fact]
        public void RosebudAndPlayerCommandsAddSaveAndLoad()
        {
            // Record is cleared through reflection before the script runs. After PlayButton, each
            // rosebud adds 1000 credits. The save between the two rosebuds writes 1000, so memory
            // ends at 2000 while the file holds 1000, and the final load brings 1000 back.
            typeof(LocalPlayer).GetProperty("Record").SetValue(LocalPlayer.Instance, null);
            RunHost("type player --save\nclick PlayButton\ntype rosebud\ntype player --save\ntype rosebud\n");
            Assert.Equal(2000, LocalPlayer.Instance.Record.Credits);
            Assert.Contains("\"Credits\":1000", File.ReadAllText(LocalPlayer.SavePath));
            Program.Handle("type player --load");
            Assert.Equal(1000, LocalPlayer.Instance.Record.Credits);
        }

        [Fact]
        public void PlayerprefsCommandsDeleteKeys()
        {
            PlayerPrefs.SetString("a", "1");
            PlayerPrefs.SetString("b", "2");
            PlayerPrefs.SetString("c", "3");
            RunHost("type playerprefs --delete a\n");
            Assert.False(PlayerPrefs.HasKey("a"));
            Assert.True(PlayerPrefs.HasKey("b"));
            Program.Handle("type playerprefs --deleteall");
            Assert.False(PlayerPrefs.HasKey("c"));
        }

        [Theory]
        [InlineData("", 720)]
        [InlineData(" --size 2", 1440)]
        public void ScreenshotWritesThePngWithTheConsoleHidden(string size, int width)
        {
            RunHost("");
            Input.Type("screenshot" + size);
            Engine.Step();
            Assert.True(DeveloperConsole.HideGUI);
            Engine.Step();
            Assert.False(DeveloperConsole.HideGUI);

            string file = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyyMMdd") + "_v1.0.png");
            byte[] png = File.ReadAllBytes(file);
            // Bytes 16 to 19 of a PNG hold the image width as a big-endian number from the IHDR
            // chunk. The default screenshot is 720 wide, and --size 2 doubles it to 1440.
            Assert.Equal(width, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
        }

        [Fact]
        public void StatsShowAndHideTheFrameRate()
        {
            Assert.Contains("Stats: FPS 50", RunHost("type stats --show 1\nscreen\ntype stats --show 0\n"));
            Assert.False(DeveloperConsole.Instance.GetComponentInChildren<UnityEngine.UI.Text>(true).transform.parent.GetChild(1).gameObject.activeSelf);
        }
    }
}
