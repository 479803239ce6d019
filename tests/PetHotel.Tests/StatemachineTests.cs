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
        private static AbstractParameter Parameter(Type type, StatemachineParameter reference, object value = null)
        {
            AbstractParameter parameter = (AbstractParameter)Activator.CreateInstance(type);
            parameter.Parameter = reference;
            if (value != null)
                type.GetProperty("Value").SetValue(parameter, value);
            return parameter;
        }

        public static IEnumerable<object[]> Setters()
        {
            yield return new object[] { typeof(SetBool), typeof(BoolParameter), true };
            yield return new object[] { typeof(SetInt), typeof(IntParameter), 3 };
            yield return new object[] { typeof(SetFloat), typeof(FloatParameter), 1.5f };
            yield return new object[] { typeof(SetString), typeof(StringParameter), "text" };
            yield return new object[] { typeof(SetColor), typeof(ColorParameter), new Color(1f, 0f, 0f) };
            yield return new object[] { typeof(SetVector2), typeof(Vector2Parameter), new Vector2(1f, 2f) };
            yield return new object[] { typeof(SetVector3), typeof(Vector3Parameter), new Vector3(1f, 2f, 3f) };
            yield return new object[] { typeof(SetQuaternion), typeof(QuaternionParameter), new Quaternion(0f, 1f, 0f, 0f) };
            yield return new object[] { typeof(SetObject), typeof(ObjectParameter), new GameObject("Target") };
            yield return new object[] { typeof(SetInstance), typeof(InstanceParameter), new List<int> { 1 } };
            yield return new object[] { typeof(SetTrigger), typeof(TriggerParameter), true };
        }

        [Theory]
        [MemberData(nameof(Setters))]
        public void ParameterActionSetsTheReferencedParameterOnEntry(Type actionType, Type parameterType, object value)
        {
            StatemachineParameter target = Param("target");
            SerializedAction action = (SerializedAction)ScriptableObject.CreateInstance(actionType);
            action.With("parameter", Parameter(parameterType, target)).With("value", Parameter(parameterType, null, value));

            StatemachineController controller = Run(new[] { target }, State(action));

            Assert.Equal(value, Value(controller, "target"));
            Assert.Null(target.Value);
        }

        [Theory]
        [InlineData(false, 0f)]
        [InlineData(true, 2f)]
        public void ParameterActionSetsAgainEachFrameOnlyWithEveryFrame(bool everyFrame, float expected)
        {
            StatemachineParameter target = Param("target");
            SetFloat action = New<SetFloat>(("everyFrame", everyFrame), ("parameter", new FloatParameter { Parameter = target }), ("value", (FloatParameter)2f));
            StatemachineController controller = Run(new[] { target }, State(action));

            controller.Statemachine.GetParameter("target").Value = 0f;
            Engine.Step();
            Assert.Equal(expected, Value(controller, "target"));
            Assert.Same(controller, ((AbstractParameterAction)controller.Statemachine.States[0].Actions[0]).Controller);
        }

        [Fact]
        public void ParticleSystemActionsPlayAndStopTheSystemUnderTheGameObject()
        {
            GameObject fountain = new GameObject("Fountain");
            GameObject water = new GameObject("Water");
            water.transform.SetParent(fountain.transform);
            ParticleSystem particles = water.AddComponent<ParticleSystem>();

            Run(new StatemachineParameter[0], State(New<ParticleSystemPlay>(("gameObject", new GameObjectParameter { Value = fountain }))));
            Assert.True(particles.isPlaying);
            Run(new StatemachineParameter[0], State(New<ParticleSystemStop>(("gameObject", new GameObjectParameter { Value = fountain }))));
            Assert.False(particles.isPlaying);

            StatemachineController skipped = Run(new StatemachineParameter[0], State(New<ParticleSystemPlay>(("gameObject", new GameObjectParameter { Value = new GameObject("Empty") }))));
            Assert.NotNull(skipped.CurrentState);
        }

        [Fact]
        public void PlayerPrefActionsReadBackWhatTheySet()
        {
            StatemachineParameter b = Param("b"), f = Param("f"), i = Param("i"), s = Param("s"), o = Param("o"), missing = Param("missing");
            StringParameter Key(string key) => new StringParameter { Value = key };
            Run(new StatemachineParameter[0], State(
                New<SetPlayerPrefBool>(("key", Key("b")), ("value", (BoolParameter)true)),
                New<SetPlayerPrefFloat>(("key", Key("f")), ("value", (FloatParameter)0.5f)),
                New<SetPlayerPrefInt>(("key", Key("i")), ("value", new IntParameter { Value = 7 })),
                New<SetPlayerPrefString>(("key", Key("s")), ("value", new StringParameter { Value = "hello" }), ("encyptionSecret", Key("secret"))),
                New<SetPlayerPrefObject>(("key", Key("o")), ("value", new InstanceParameter { Value = new List<int> { 1, 2 } }))));

            Assert.NotEqual("hello", PlayerPrefs.GetString("s"));
            Assert.DoesNotContain("hello", PlayerPrefs.GetString("s"));

            StatemachineController controller = Run(new[] { b, f, i, s, o, missing }, State(
                New<GetPlayerPrefBool>(("key", Key("b")), ("result", new BoolParameter { Parameter = b })),
                New<GetPlayerPrefFloat>(("key", Key("f")), ("result", new FloatParameter { Parameter = f })),
                New<GetPlayerPrefInt>(("key", Key("i")), ("result", new IntParameter { Parameter = i })),
                New<GetPlayerPrefString>(("key", Key("s")), ("result", new StringParameter { Parameter = s }), ("encyptionSecret", Key("secret"))),
                New<GetPlayerPrefObject>(("key", Key("o")), ("result", new InstanceParameter { Parameter = o })),
                New<GetPlayerPrefInt>(("key", Key("none")), ("defaultValue", new IntParameter { Value = 4 }), ("result", new IntParameter { Parameter = missing }))));

            Assert.Equal(true, Value(controller, "b"));
            Assert.Equal(0.5f, Value(controller, "f"));
            Assert.Equal(7, Value(controller, "i"));
            Assert.Equal("hello", Value(controller, "s"));
            Assert.Equal(new List<int> { 1, 2 }, Value(controller, "o"));
            Assert.Equal(4, Value(controller, "missing"));
        }

        [Fact]
        public void RandomActionsDrawInTheirRangesEachFrame()
        {
            StatemachineParameter i = Param("i"), f = Param("f"), v = Param("v"), c = Param("c"), s = Param("s"), o = Param("o"), r = Param("r"), u = Param("u");
            StatemachineController controller = Run(new[] { i, f, v, c, s, o, r, u }, State(
                New<RandomRangeInt>(("everyFrame", true), ("min", new IntParameter { Value = 0 }), ("max", new IntParameter { Value = 3 }), ("store", new IntParameter { Parameter = i })),
                New<RandomRangeFloat>(("everyFrame", true), ("min", (FloatParameter)1f), ("max", (FloatParameter)2f), ("store", new FloatParameter { Parameter = f })),
                New<RandomValue>(("everyFrame", true), ("store", new FloatParameter { Parameter = v })),
                New<InsideCircle>(("everyFrame", true), ("radius", (FloatParameter)3f), ("result", new Vector2Parameter { Parameter = c })),
                New<InsideSphere>(("everyFrame", true), ("radius", (FloatParameter)2f), ("result", new Vector2Parameter { Parameter = s })),
                New<OnSphere>(("everyFrame", true), ("radius", (FloatParameter)5f), ("result", new Vector2Parameter { Parameter = o })),
                New<Rotation>(("everyFrame", true), ("result", new QuaternionParameter { Parameter = r })),
                New<RotationUniform>(("everyFrame", true), ("result", new QuaternionParameter { Parameter = u }))));

            HashSet<int> ints = new HashSet<int>();
            HashSet<float> floats = new HashSet<float>();
            for (int frame = 0; frame < 60; frame++)
            {
                ints.Add((int)Value(controller, "i"));
                floats.Add((float)Value(controller, "f"));
                Assert.InRange((float)Value(controller, "f"), 1f, 2f);
                Assert.InRange((float)Value(controller, "v"), 0f, 1f);
                Assert.InRange(((Vector2)Value(controller, "c")).magnitude, 0f, 3f);
                Assert.InRange(((Vector2)Value(controller, "s")).magnitude, 0f, 2f);
                Assert.InRange(((Vector2)Value(controller, "o")).magnitude, 0f, 5.0001f);
                Quaternion q = (Quaternion)Value(controller, "u");
                Assert.Equal(1f, q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w, 4);
                Assert.IsType<Quaternion>(Value(controller, "r"));
                Engine.Step();
            }
            Assert.Equal(new HashSet<int> { 0, 1, 2 }, ints);
            Assert.True(floats.Count > 50);
        }

        [Fact]
        public void GetDeltaTimeStoresTheUnscaledOrScaledFrameTime()
        {
            Time.timeScale = 0.5f;
            StatemachineParameter unscaled = Param("unscaled"), scaled = Param("scaled");
            StatemachineController controller = Run(new[] { unscaled, scaled }, State(
                New<GetDeltaTime>(("store", new FloatParameter { Parameter = unscaled })),
                New<GetDeltaTime>(("unscaled", false), ("store", new FloatParameter { Parameter = scaled }))));

            Assert.Equal(0.02f, (float)Value(controller, "unscaled"), 5);
            Assert.Equal(0.01f, (float)Value(controller, "scaled"), 5);
        }

        [Fact]
        public void AudioConditionsMoveTheStatemachineAlong()
        {
            AudioSource source = new GameObject("Music").AddComponent<AudioSource>();
            AudioObjectComponent music = source.gameObject.AddComponent<AudioObjectComponent>().With("audioSource", source);
            StatemachineParameter audio = Param("audio", music);
            SerializedState waiting = State(), playing = State(), paused = State();
            waiting.name = "waiting";
            Transition(waiting, playing, New<IsPlaying>(("audio", new ObjectParameter { Parameter = audio })));
            Transition(playing, paused, New<IsPaused>(("audio", new ObjectParameter { Parameter = audio })));

            StatemachineController controller = Run(new[] { audio }, waiting, playing, paused);
            Assert.Equal("waiting(Clone)", controller.CurrentState.name);
            source.Play();
            Engine.Step(5);
            Assert.Same(controller.Statemachine.States[1], controller.CurrentState);
            source.Pause();
            Engine.Step();
            Assert.Same(controller.Statemachine.States[2], controller.CurrentState);

            Assert.False(New<IsPlaying>(("audio", new ObjectParameter())).Validate());
            Assert.False(New<IsPaused>(("audio", new ObjectParameter { Value = source.gameObject })).Validate());
        }

        [Fact]
        public void EachControllerRunsItsOwnCopyBoundByName()
        {
            StatemachineParameter flag = Param("flag", false);
            SetBool action = New<SetBool>(("parameter", new BoolParameter { Parameter = flag }), ("value", (BoolParameter)true));
            StatemachineController first = Run(new[] { flag }, State(action));
            StatemachineController second = Run(new[] { flag }, State(action));
            first.Statemachine.GetParameter("flag").Value = false;

            Assert.Equal(true, Value(second, "flag"));
            Assert.Equal(false, flag.Value);
            Assert.NotSame(action, first.Statemachine.States[0].Actions[0]);
            Assert.True(first.Statemachine.States[0].Actions[0].IsUsingParameter("flag"));
            Assert.False(action.IsUsingParameter("other"));

            List<AbstractParameter> used = new List<AbstractParameter>();
            New<GetPlayerPrefInt>().CollectObjectsUsingParameters(used);
            New<ParticleSystemPlay>().CollectObjectsUsingParameters(used);
            Assert.Equal(6, used.Count);
        }
    }

}
