using System;
using UnityEngine;
using Xunit;

// The tests share the engine's one scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PetHotel.Tests
{
    /// <summary>
    /// Each test starts from an empty scene.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        protected SceneTest()
        {
            Engine.Reset();
        }

        public virtual void Dispose()
        {
            Engine.Reset();
        }

        protected static void Seconds(float seconds)
        {
            Engine.Step((int)Math.Round(seconds / Engine.FrameTime));
        }
    }
}
