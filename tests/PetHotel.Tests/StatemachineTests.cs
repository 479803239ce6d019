/*
 * Runs statemachine actions and conditions through the StatemachineTest helpers and reads the
 * results back from the controller's parameters. Action fields get either Const, holding a fixed
 * value, or Ref, pointing at a StatemachineParameter that is resolved by name in the running copy.
 * The tests cover the setters, the everyFrame option, and the particle, PlayerPrefs, random and
 * delta-time actions. They also cover the audio conditions used as transitions, and per-controller
 * copies.
 */
using System;
using System.Collections.Generic;
using elbeRo.Statemachine;
using elbeRo.Statemachine.Actions.Parameter;
using elbeRo.Statemachine.Actions.ParticleSystem;
using elbeRo.Statemachine.Actions.PlayerPrefs;
using elbeRo.Statemachine.Actions.Random;
using elbeRo.Statemachine.Actions.Time;
using elbeRo.Statemachine.Conditions.Audio;
using UnityEngine;
using Xunit;

namespace PetHotel.Tests
{
    public class StatemachineTests : StatemachineTest
    {
        /// <summary>
        /// Ref builds a parameter field whose Parameter points at the given StatemachineParameter,
        /// while Const builds one holding its own Value.
        /// </summary>
        private static T Ref<T>(StatemachineParameter reference) where T : AbstractParameter, new() => new T { Parameter = reference };

        private static T Const<T, TValue>(TValue value) where T : AbstractParameter<TValue>, new() => new T { Value = value };

        private static StringParameter Key(string key) => Const<StringParameter, string>(key);

        /// <summary>
        /// Each row pairs a setter action with the parameter type its fields take and a value to
        /// set. SetTrigger is set with a bool.
        /// </summary>
        public static IEnumerable<object[]> Setters() => new[]
        {
            new object[] { typeof(SetBool), typeof(BoolParameter), true },
            new object[] { typeof(SetInt), typeof(IntParameter), 3 },
            new object[] { typeof(SetFloat), typeof(FloatParameter), 1.5f },
            new object[] { typeof(SetString), typeof(StringParameter), "text" },
            new object[] { typeof(SetColor), typeof(ColorParameter), new Color(1f, 0f, 0f) },
            new object[] { typeof(SetVector2), typeof(Vector2Parameter), new Vector2(1f, 2f) },
            new object[] { typeof(SetVector3), typeof(Vector3Parameter), new Vector3(1f, 2f, 3f) },
            new object[] { typeof(SetQuaternion), typeof(QuaternionParameter), new Quaternion(0f, 1f, 0f, 0f) },
            new object[] { typeof(SetObject), typeof(ObjectParameter), new GameObject("Target") },
            new object[] { typeof(SetInstance), typeof(InstanceParameter), new List<int> { 1 } },
            new object[] { typeof(SetTrigger), typeof(TriggerParameter), true },
        };

        [Theory]
        [MemberData(nameof(Setters))]
        public void ParameterActionSetsTheReferencedParameterOnEntry(Type actionType, Type parameterType, object value)
        {
            StatemachineParameter target = Param("target");
            // One instance of the parameter type refers to target and the other holds the constant
            // value. Both are created by reflection because the type changes with each row.
            AbstractParameter reference = (AbstractParameter)Activator.CreateInstance(parameterType), constant = (AbstractParameter)Activator.CreateInstance(parameterType);
            reference.Parameter = target;
            parameterType.GetProperty("Value").SetValue(constant, value);
            SerializedAction action = ((SerializedAction)ScriptableObject.CreateInstance(actionType)).With("parameter", reference).With("value", constant);

            Assert.Equal(value, Value(Run(new[] { target }, State(action)), "target"));
            // The controller works on a copy of the asset. The value lands in the controller's
            // parameter named target, while the original target parameter stays null.
            Assert.Null(target.Value);
        }

        [Theory]
        [InlineData(false, 0f)]
        [InlineData(true, 2f)]
        public void ParameterActionSetsAgainEachFrameOnlyWithEveryFrame(bool everyFrame, float expected)
        {
            StatemachineParameter target = Param("target");
            StatemachineController controller = Run(new[] { target }, State(New<SetFloat>(("everyFrame", everyFrame), ("parameter", Ref<FloatParameter>(target)), ("value", (FloatParameter)2f))));

            // Setting the runtime parameter back to 0 after entry shows whether the action runs
            // again on the next frame. Without everyFrame it stays 0; with everyFrame it is set
            // back to 2.
            controller.Statemachine.GetParameter("target").Value = 0f;
            Engine.Step();
            Assert.Equal(expected, Value(controller, "target"));
            Assert.Same(controller, ((AbstractParameterAction)controller.Statemachine.States[0].Actions[0]).Controller);
        }

        [Fact]
        public void ParticleSystemActionsPlayAndStopTheSystemUnderTheGameObject()
        {
            GameObject fountain = new GameObject("Fountain"), empty = new GameObject("Empty");
            ParticleSystem particles = new GameObject("Water").AddComponent<ParticleSystem>();
            particles.transform.SetParent(fountain.transform);

            // The GameObject given is the parent Fountain, so Play has to reach the system on its
            // Water child.
            Run(new StatemachineParameter[0], State(New<ParticleSystemPlay>(("gameObject", Const<GameObjectParameter, GameObject>(fountain)))));
            Assert.True(particles.isPlaying);
            // Play on an object without a particle system must not log an exception, since
            // SceneTest fails on one. Stop, in the same state, then halts the fountain's system.
            Run(new StatemachineParameter[0], State(New<ParticleSystemPlay>(("gameObject", Const<GameObjectParameter, GameObject>(empty))), New<ParticleSystemStop>(("gameObject", Const<GameObjectParameter, GameObject>(fountain)))));
            Assert.False(particles.isPlaying);
        }

        [Fact]
        public void PlayerPrefActionsReadBackWhatTheySet()
        {
            // Only the second machine receives these parameters; the first machine just writes
            // PlayerPrefs.
            StatemachineParameter b = Param("b"), f = Param("f"), i = Param("i"), s = Param("s"), o = Param("o"), missing = Param("missing"), none = Param("none");
            Run(new StatemachineParameter[0], State(
                New<SetPlayerPrefBool>(("key", Key("b")), ("value", (BoolParameter)true)),
                New<SetPlayerPrefFloat>(("key", Key("f")), ("value", (FloatParameter)0.5f)),
                New<SetPlayerPrefInt>(("key", Key("i")), ("value", Const<IntParameter, int>(7))),
                New<SetPlayerPrefString>(("key", Key("s")), ("value", Key("hello")), ("encyptionSecret", Key("secret"))),
                New<SetPlayerPrefObject>(("key", Key("o")), ("value", Const<InstanceParameter, object>(new List<int> { 1, 2 })))));
            // With encyptionSecret set, the stored string does not contain the plain text. The get
            // action with the same secret still reads hello back.
            Assert.DoesNotContain("hello", PlayerPrefs.GetString("s"));

            // The key none is never written, so the int read falls back to its defaultValue of 4,
            // and the object read gives null.
            StatemachineController controller = Run(new[] { b, f, i, s, o, missing, none }, State(
                New<GetPlayerPrefBool>(("key", Key("b")), ("result", Ref<BoolParameter>(b))),
                New<GetPlayerPrefFloat>(("key", Key("f")), ("result", Ref<FloatParameter>(f))),
                New<GetPlayerPrefInt>(("key", Key("i")), ("result", Ref<IntParameter>(i))),
                New<GetPlayerPrefString>(("key", Key("s")), ("result", Ref<StringParameter>(s)), ("encyptionSecret", Key("secret"))),
                New<GetPlayerPrefObject>(("key", Key("o")), ("result", Ref<InstanceParameter>(o))),
                New<GetPlayerPrefInt>(("key", Key("none")), ("defaultValue", Const<IntParameter, int>(4)), ("result", Ref<IntParameter>(missing))),
                New<GetPlayerPrefObject>(("key", Key("none")), ("result", Ref<InstanceParameter>(none)))));

            // Parameters keep their list order b, f, i, s, o, missing, none, which matches the
            // order of the expected values.
            Assert.Equal(new object[] { true, 0.5f, 7, "hello", new List<int> { 1, 2 }, 4, null }, controller.Statemachine.Parameters.ConvertAll(p => p.Value));
        }

        [Fact]
        public void RandomActionsDrawInTheirRangesEachFrame()
        {
            StatemachineParameter i = Param("i"), f = Param("f"), v = Param("v"), c = Param("c"), s = Param("s"), o = Param("o"), r = Param("r"), u = Param("u");
            StatemachineController controller = Run(new[] { i, f, v, c, s, o, r, u }, State(
                New<RandomRangeInt>(("everyFrame", true), ("min", Const<IntParameter, int>(0)), ("max", Const<IntParameter, int>(3)), ("store", Ref<IntParameter>(i))),
                New<RandomRangeFloat>(("everyFrame", true), ("min", (FloatParameter)1f), ("max", (FloatParameter)2f), ("store", Ref<FloatParameter>(f))),
                New<RandomValue>(("everyFrame", true), ("store", Ref<FloatParameter>(v))),
                New<InsideCircle>(("everyFrame", true), ("radius", (FloatParameter)3f), ("result", Ref<Vector2Parameter>(c))),
                New<InsideSphere>(("everyFrame", true), ("radius", (FloatParameter)2f), ("result", Ref<Vector3Parameter>(s))),
                New<OnSphere>(("everyFrame", true), ("radius", (FloatParameter)5f), ("result", Ref<Vector3Parameter>(o))),
                New<Rotation>(("everyFrame", true), ("result", Ref<QuaternionParameter>(r))),
                New<RotationUniform>(("everyFrame", true), ("result", Ref<QuaternionParameter>(u)))));

            HashSet<object> ints = new HashSet<object>(), all = new HashSet<object>();
            // The increment steps the engine after each sample, so the 60 samples come from the
            // entry frame plus 59 later frames.
            for (int frame = 0; frame < 60; frame++, Engine.Step())
            {
                ints.Add(Value(controller, "i"));
                controller.Statemachine.Parameters.ForEach(p => all.Add(p.Value));
                Assert.InRange((float)Value(controller, "f"), 1f, 2f);
                Assert.InRange((float)Value(controller, "v"), 0f, 1f);
                Assert.InRange(((Vector2)Value(controller, "c")).magnitude, 0f, 3f);
                Assert.InRange(((Vector3)Value(controller, "s")).magnitude, 0f, 2f);
                // OnSphere draws points on the sphere's surface, so the magnitude equals the
                // radius of 5 to three decimals.
                Assert.Equal(5f, ((Vector3)Value(controller, "o")).magnitude, 3);
            }
            // RandomRangeInt with min 0 and max 3 yields only 0, 1 and 2, and 60 draws are
            // expected to hit all three.
            Assert.Equal(new HashSet<object> { 0, 1, 2 }, ints);
            // Each frame puts eight values into all. The seven continuous draws should almost
            // never repeat, so at least 7 × 60 − 5 = 415 distinct values are required. The ceiling
            // of 8 × 60 = 480 is every value distinct.
            Assert.InRange(all.Count, 7 * 60 - 5, 8 * 60);
        }

        [Fact]
        public void GetDeltaTimeStoresTheUnscaledOrScaledFrameTime()
        {
            // The expected values of 0.02 unscaled and 0.01 scaled show that unscaled is the
            // default and that the 0.5 time scale applies only to the scaled read.
            Time.timeScale = 0.5f;
            StatemachineParameter unscaled = Param("unscaled"), scaled = Param("scaled");
            StatemachineController controller = Run(new[] { unscaled, scaled }, State(
                New<GetDeltaTime>(("store", Ref<FloatParameter>(unscaled))),
                New<GetDeltaTime>(("unscaled", false), ("store", Ref<FloatParameter>(scaled)))));

            Assert.Equal(new object[] { 0.02f, 0.01f }, controller.Statemachine.Parameters.ConvertAll(p => p.Value));
        }

        [Fact]
        public void AudioConditionsMoveTheStatemachineAlong()
        {
            AudioSource source = new GameObject("Music").AddComponent<AudioSource>();
            StatemachineParameter audio = Param("audio", source.gameObject.AddComponent<AudioObjectComponent>().With("audioSource", source));
            SerializedState waiting = State(), playing = State(), paused = State();
            // Each condition guards a transition: waiting moves to playing once the source plays,
            // and playing moves to paused once it pauses.
            Transition(waiting, playing, New<IsPlaying>(("audio", Ref<ObjectParameter>(audio))));
            Transition(playing, paused, New<IsPaused>(("audio", Ref<ObjectParameter>(audio))));

            StatemachineController controller = Run(new[] { audio }, waiting, playing, paused);
            Assert.Same(controller.Statemachine.States[0], controller.CurrentState);
            source.Play();
            Engine.Step(5);
            Assert.Same(controller.Statemachine.States[1], controller.CurrentState);
            source.Pause();
            Engine.Step();
            Assert.Same(controller.Statemachine.States[2], controller.CurrentState);
            // Validate fails for an empty audio reference, and for a reference to the GameObject
            // rather than to its AudioObjectComponent.
            Assert.False(New<IsPlaying>(("audio", new ObjectParameter())).Validate());
            Assert.False(New<IsPaused>(("audio", Const<ObjectParameter, UnityEngine.Object>(source.gameObject))).Validate());
        }

        [Fact]
        public void EachControllerRunsItsOwnCopyBoundByName()
        {
            StatemachineParameter flag = Param("flag", false);
            SetBool action = New<SetBool>(("parameter", Ref<BoolParameter>(flag)), ("value", (BoolParameter)true));
            // Both controllers are built from the same action and parameter assets, yet each one
            // runs its own copy.
            StatemachineController first = Run(new[] { flag }, State(action)), second = Run(new[] { flag }, State(action));
            first.Statemachine.GetParameter("flag").Value = false;

            // Clearing flag in the first controller leaves the second controller at true and the
            // asset's own value at false.
            Assert.Equal(new object[] { true, false }, new[] { Value(second, "flag"), flag.Value });
            // The copied action is bound to its parameter by the name flag, and the asset action
            // reports no use of any other name.
            Assert.True(first.Statemachine.States[0].Actions[0].IsUsingParameter("flag"));
            Assert.False(action.IsUsingParameter("other"));
            List<AbstractParameter> used = new List<AbstractParameter>();
            New<GetPlayerPrefInt>().CollectObjectsUsingParameters(used);
            New<ParticleSystemPlay>().CollectObjectsUsingParameters(used);
            // GetPlayerPrefInt and ParticleSystemPlay together add six parameter fields to the
            // same list through CollectObjectsUsingParameters.
            Assert.Equal(6, used.Count);
        }
    }
}
