using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Statemachine
{
	/// <summary>
	/// A named value of a statemachine; a trigger is reset after each evaluation of the
	/// transitions.
	/// </summary>
	public class StatemachineParameter : ScriptableObject
	{
		[SerializeField]
		private object value;
		[SerializeField]
		private bool isTrigger;

		public object Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		public bool IsTrigger
		{
			get
			{
				return isTrigger;
			}
		}
	}

	public class SerializedStatemachine : ScriptableObject
	{
		[SerializeField]
		private List<SerializedState> states;
		[SerializeField]
		private SerializedState entryState;
		[SerializeField]
		private List<StatemachineParameter> parameters;

		public List<SerializedState> States
		{
			get
			{
				return states;
			}
		}

		public SerializedState EntryState
		{
			get
			{
				return entryState;
			}
		}

		public List<StatemachineParameter> Parameters
		{
			get
			{
				return parameters;
			}
		}

		public StatemachineController Controller { get; private set; }

		public StatemachineParameter GetParameter(string name)
		{
			return parameters.Find(p => p.name == name);
		}

		/// <summary>
		/// A copy for one controller: its own parameters, states, actions and conditions, and every
		/// parameter field of the actions and conditions bound to the copy's parameter of the same
		/// name.
		/// </summary>
		public SerializedStatemachine Instantiate(StatemachineController controller)
		{
			SerializedStatemachine statemachine = UnityEngine.Object.Instantiate(this);
			statemachine.Controller = controller;
			statemachine.parameters = parameters.ConvertAll(p =>
			{
				StatemachineParameter copy = UnityEngine.Object.Instantiate(p);
				copy.name = p.name;
				return copy;
			});
			Dictionary<SerializedState, SerializedState> map = new Dictionary<SerializedState, SerializedState>();
			statemachine.states = states.ConvertAll(s => map[s] = s.Instantiate(statemachine));
			statemachine.entryState = entryState ? map[entryState] : null;

			List<AbstractParameter> used = new List<AbstractParameter>();
			foreach(SerializedState state in statemachine.states)
			{
				state.Actions.ForEach(a => a.CollectObjectsUsingParameters(used));
				foreach(SerializedTransition transition in state.Transitions)
				{
					transition.target = map[transition.target];
					transition.conditions.ForEach(c => c.CollectObjectsUsingParameters(used));
				}
			}
			foreach(AbstractParameter parameter in used)
			{
				if(parameter.Parameter)
					parameter.Parameter = statemachine.GetParameter(parameter.Parameter.name);
			}
			return statemachine;
		}
	}
}
