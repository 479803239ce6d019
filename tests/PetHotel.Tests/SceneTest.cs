using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's one scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PetHotel.Tests
{
    /// <summary>
    /// Each test starts from an empty scene with its own data folder; what the game logs is kept
    /// in Log, and a test fails when an exception was logged.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        private readonly TextWriter stdout = Console.Out;
        protected readonly StringWriter Log = new StringWriter();

        protected SceneTest()
        {
            Console.SetOut(Log);
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "PetHotelTests", Guid.NewGuid().ToString());
            Engine.Reset();
        }

        public virtual void Dispose()
        {
            Engine.Reset();
            Console.SetOut(stdout);
            Assert.DoesNotContain("Exception:", Log.ToString());
        }

        protected static string RunHost(string input)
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

        protected static void Seconds(float seconds)
        {
            Engine.Step((int)Math.Round(seconds / Engine.FrameTime));
        }
    }
}
