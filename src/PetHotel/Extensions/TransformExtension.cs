/*
 * Runs endless wobble (scale punch) and shake loops on transforms, using Go tweens driven by
 * coroutines. Each loop starts a tween, waits until the tween's onComplete clears a captured flag,
 * then starts the next tween after a random delay. The current tween for each transform is kept in
 * one static map per kind, so Stop can rewind and destroy it. Starting a loop first stops any
 * earlier loop of the same kind, and the coroutine's completion handler stops the loop again when
 * the coroutine ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PetHotel.Extensions
{
    public static class TransformExtension
    {        
        /*****************************************************************************/
        // Constants
        /*****************************************************************************/

        private static readonly MinMaxFloat defaultFrequency = new MinMaxFloat(2f, 5f);

        /*****************************************************************************/
        // Members
        /*****************************************************************************/

        private static Dictionary<Transform, GoTween> activeWobbleTweens = new Dictionary<Transform, GoTween>();
        /// <summary>
        /// Holds at most one shake tween per transform, as the wobble map above does for wobbles.
        /// The entry is overwritten with the newest tween on each cycle.
        /// </summary>
        private static Dictionary<Transform, GoTween> activeShakeTweens = new Dictionary<Transform, GoTween>();

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public static Coroutine WobbleLoop(this Transform transform, Vector3 strength, float time = 2f, MinMaxFloat? randomFreqency = null)
        {
            // Falls back to the 2 to 5 default range for the random delay. The completion handler
            // stops the tween whether the coroutine finished or was killed.
            Coroutine thisCoroutine = Coroutine.Create(WobbleLoopInternal(transform, strength, time, randomFreqency ?? defaultFrequency), true);
            thisCoroutine.OnJobComplete += (wasKilled) => { StopWobbleLoop(transform); };
            return thisCoroutine;
        }

        public static Coroutine ShakeLoop(this Transform transform, Vector3 strength, float time = 2f, GoShakeType shakeType = GoShakeType.Eulers, MinMaxFloat? randomFreqency = null)
        {
            Coroutine thisCoroutine = Coroutine.Create(ShakeLoopInternal(transform, strength, time, shakeType, randomFreqency ?? defaultFrequency), true);
            thisCoroutine.OnJobComplete += (wasKilled) => { StopShakeLoop(transform); };
            return thisCoroutine;
        }

        public static void StopWobbleLoop(this Transform transform)
        {
            GoTween tween = null;
            if(activeWobbleTweens.TryGetValue(transform, out tween))
            {
                // Rewinds the tween to time zero before destroying it, so the transform is not
                // left partway through the punch.
                tween.goTo(0f);
                tween.destroy();
                activeWobbleTweens.Remove(transform);
            }
        }

        public static void StopShakeLoop(this Transform transform)
        {
            GoTween tween = null;
            if (activeShakeTweens.TryGetValue(transform, out tween))
            {
                tween.goTo(0f);
                tween.destroy();
                activeShakeTweens.Remove(transform);
            }
        }

        private static IEnumerator WobbleLoopInternal(Transform transform, Vector3 strength, float time, MinMaxFloat randomFreqency)
        {
            // Clears any wobble left on this transform by an earlier loop before the first new
            // tween starts.
            StopWobbleLoop(transform);

            bool tweening = false;
            while (true)
            {
                // Yields one frame at a time while the current tween runs; the flag is a captured
                // local that the tween's onComplete sets back to false.
                while (tweening)
                {
                    yield return null;
                }

                tweening = true;
                // After a random delay from the range, punches the scale by strength relative to
                // the current value over time seconds. The loop never ends on its own; only
                // killing the coroutine stops it.
                activeWobbleTweens[transform] = Go.to(transform, time, new GoTweenConfig()
                    .setDelay(randomFreqency.RandomRange())
                    .setEaseType(GoEaseType.Punch)
                    .scale(strength, true)
                    .onComplete((t) =>
                    {
                        tweening = false;
                    }));
            }
        }

        private static IEnumerator ShakeLoopInternal(Transform transform, Vector3 strength, float time, GoShakeType shakeType, MinMaxFloat randomFreqency)
        {
            StopShakeLoop(transform);

            bool tweening = false;
            while (true)
            {
                while (tweening)
                {
                    yield return null;
                }

                tweening = true;
                activeShakeTweens[transform] = Go.to(transform, time, new GoTweenConfig()
                    .setDelay(randomFreqency.RandomRange())
                    .setEaseType(GoEaseType.Punch)
                    .shake(strength, shakeType, 1, false)
                    .onComplete((t) =>
                    {
                        // Each finished shake is rewound to its start, so the transform is back at
                        // rest before the next delay.
                        t.goTo(0f);
                        tweening = false;
                    }));
            }
        }
    }
}
