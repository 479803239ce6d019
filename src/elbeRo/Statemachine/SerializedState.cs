using System;
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Statemachine
{
	[Serializable]
	public class SerializedTransition
	{
		public SerializedState target;
		public List<SerializedCondition> conditions;
	}

	public class SerializedState : ScriptableObject
	{
		[SerializeField]
		private SerializedStatemachine parentStatemachine;
		[SerializeField]
		private List<SerializedAction> actions;
		[SerializeField]
		private List<SerializedTransition> transitions;

		public SerializedStatemachine ParentStatemachine
		{
			get
			{
				return parentStatemachine;
			}
		}

		public List<SerializedAction> Actions
		{
			get
			{
				return actions;
			}
		}

		public List<SerializedTransition> Transitions
		{
			get
			{
				return transitions;
			}
		}

		/// <summary>
		/// The copy belongs to the given statemachine; its actions and conditions are copied for it,
		/// its transitions still point to the source states until the statemachine maps them.
		/// </summary>
		public SerializedState Instantiate(SerializedStatemachine statemachine)
		{
			SerializedState state = UnityEngine.Object.Instantiate(this);
			state.parentStatemachine = statemachine;
			state.actions = actions.ConvertAll(a => (SerializedAction)a.Instantiate(state));
			state.transitions = transitions.ConvertAll(t => new SerializedTransition
			{
				target = t.target,
				conditions = t.conditions.ConvertAll(c => (SerializedCondition)c.Instantiate(state)),
			});
			return state;
		}
	}
}
