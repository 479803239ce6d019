/*
 * Builds state machines in code for tests. Param, New, State and Transition create the
 * ScriptableObject assets and set their fields by name through With. Run wraps the states in a
 * SerializedStatemachine whose entry is the first state, attaches it to a new
 * StatemachineController, and steps one frame so entry actions have run. Value then reads a
 * parameter from the controller's statemachine.
 */
using System.Collections.Generic;
using elbeRo.Statemachine;
using UnityEngine;

namespace PetHotel.Tests
{
    public abstract class StatemachineTest : SceneTest
    {
        protected static StatemachineParameter Param(string name, object value = null)
        {
            StatemachineParameter parameter = ScriptableObject.CreateInstance<StatemachineParameter>();
            parameter.name = name;
            parameter.Value = value;
            return parameter;
        }

        protected static T New<T>(params (string field, object value)[] fields) where T : ScriptableObject
        {
            T obj = ScriptableObject.CreateInstance<T>();
            // Each pair sets the named field through With, so the names must match the field names
            // declared on the asset type.
            foreach ((string field, object value) in fields)
                obj.With(field, value);
            return obj;
        }

        protected static SerializedState State(params SerializedAction[] actions)
        {
            SerializedState state = New<SerializedState>();
            state.Actions.AddRange(actions);
            return state;
        }

        protected static void Transition(SerializedState from, SerializedState to, params SerializedCondition[] conditions)
        {
            from.Transitions.Add(new SerializedTransition { target = to, conditions = new List<SerializedCondition>(conditions) });
        }

        protected static StatemachineController Run(StatemachineParameter[] parameters, params SerializedState[] states)
        {
            // states[0] becomes the entry state, so at least one state must be passed.
            SerializedStatemachine asset = New<SerializedStatemachine>(("entryState", states[0]));
            asset.States.AddRange(states);
            asset.Parameters.AddRange(parameters);
            StatemachineController controller = new GameObject("Statemachine").AddComponent<StatemachineController>();
            controller.Statemachine = asset;
            Engine.Step();
            return controller;
        }

        protected static object Value(StatemachineController controller, string parameter)
        {
            return controller.Statemachine.GetParameter(parameter).Value;
        }
    }
}
