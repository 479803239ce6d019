/*
 * Checks the looping transform extensions from PetHotel.Extensions: a wobble loop that punches
 * localScale and a shake loop that disturbs localEulerAngles. Each test samples the transform at
 * set points in time and then checks that stopping the loop puts the value back.
 */
using PetHotel.Extensions;
using UnityEngine;
using Xunit;

namespace PetHotel.Tests
{
    public class TransformExtensionTests : SceneTest
    {
        [Fact]
        public void WobbleLoopPunchesTheScaleAndComesBackUntilKilled()
        {
            Transform transform = new GameObject("Animal").transform;
            // With a 0.5 to 0.5 delay range and a duration of 1, the samples at 0.4, 0.7, 1.6 and
            // 2.4 cumulative seconds show rest, punch, rest, then punch again.
            global::Coroutine loop = transform.WobbleLoop(Vector3.one, 1f, new MinMaxFloat(0.5f, 0.5f));
            bool? killed = null;
            loop.OnJobComplete += wasKilled => killed = wasKilled;

            Seconds(0.4f);
            Assert.Equal(Vector3.one, transform.localScale);
            Seconds(0.3f);
            Assert.NotEqual(Vector3.one, transform.localScale);
            Seconds(0.9f);
            Assert.Equal(Vector3.one, transform.localScale);
            Seconds(0.8f);
            Assert.NotEqual(Vector3.one, transform.localScale);

            // After Kill, one engine step is enough for OnJobComplete to report true and for the
            // scale to snap back. Two more seconds then show that no further punch starts.
            loop.Kill();
            Engine.Step();
            Assert.True(killed);
            Assert.Equal(Vector3.one, transform.localScale);
            Seconds(2f);
            Assert.Equal(Vector3.one, transform.localScale);
        }

        [Fact]
        public void ShakeLoopShakesTheRotationAndStopRestoresIt()
        {
            Transform transform = new GameObject("Bowl").transform;
            transform.localEulerAngles = new Vector3(0f, 90f, 0f);
            // The shake samples at 1.0, 1.7 and 2.5 cumulative seconds alternate shaken, restored
            // and shaken.
            transform.ShakeLoop(new Vector3(10f, 10f, 10f), 1f, GoShakeType.Eulers, new MinMaxFloat(0.5f, 0.5f));
            Seconds(1f);
            Assert.NotEqual(new Vector3(0f, 90f, 0f), transform.localEulerAngles);
            Seconds(0.7f);
            Assert.Equal(new Vector3(0f, 90f, 0f), transform.localEulerAngles);
            Seconds(0.8f);
            Assert.NotEqual(new Vector3(0f, 90f, 0f), transform.localEulerAngles);

            // StopShakeLoop restores the starting angles at once, without a step.
            transform.StopShakeLoop();
            Assert.Equal(new Vector3(0f, 90f, 0f), transform.localEulerAngles);
        }
    }
}
