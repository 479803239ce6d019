using System;
using System.IO;
using Xunit;

namespace PetHotel.Tests
{
    public class HostTests : SceneTest
    {
        public static string RunHost(string input)
        {
            TextReader stdin = Console.In;
            TextWriter stdout = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(input));
                Console.SetOut(output);
                Assert.Equal(0, Program.Main(new string[0]));
            }
            finally
            {
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }
            return output.ToString();
        }

        [Fact]
        public void HostStartsAndPrintsTheScene()
        {
            Assert.Contains("Main Camera", RunHost("frames 10\nscreen\n"));
        }
    }
}
