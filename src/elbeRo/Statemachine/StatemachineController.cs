/*
 * Each frame, the Unity messages reach the enabled actions of the current state. Parameter values
 * are written by name through SetTrigger and SetInstance. Both act on the per-controller copy made
 * in Start, so they need Start to have run first.
 */
using UnityEngine;

namespace elbeRo.Statemachine
{
	/// <summary>
	/// Runs its own instance of a statemachine asset: enters the entry state on Start, runs the
	/// actions of the current state each frame and takes the first transition whose conditions all
	/// validate.
	/// </summary>
	[AddComponentMenu("elbeRo/Statemachine Controller")]
	public class StatemachineController : MonoBehaviour
	{
		[SerializeField]
		private SerializedStatemachine statemachine;

		public SerializedStatemachine Statemachine
		{
			get
			{
				return statemachine;
			}
			set
			{
				statemachine = value;
			}
		}

		public SerializedState CurrentState { get; private set; }

		private void Start()
		{
			// The serialized asset reference is replaced by a copy bound to this controller, so
			// parameter values live in that copy and not in the asset. From here on, Statemachine
			// returns the copy.
			statemachine = statemachine.Instantiate(this);
			Enter(statemachine.EntryState);
		}

		private void FixedUpdate()
		{
			ForEachAction(a => a.OnStateFixedUpdated());
		}

		private void Update()
		{
			ForEachAction(a => a.OnStateUpdated());
			// With no entry state, CurrentState stays null, so no action runs and no transition is
			// checked.
			if(!CurrentState)
				return;

			// Transitions are tried in list order. One with an empty condition list always passes,
			// because TrueForAll is true on an empty list. Evaluation stops at the first condition
			// that fails.
			SerializedTransition transition = CurrentState.Transitions.Find(t => t.conditions.TrueForAll(c => c.Validate()));
			// Triggers are cleared after the check even when no transition fires, so a trigger set
			// before this Update takes part in a single evaluation only.
			foreach(StatemachineParameter parameter in statemachine.Parameters)
			{
				if(parameter.IsTrigger)
					parameter.Value = false;
			}
			if(transition != null)
			{
				// OnStateExit reaches the old state's actions before CurrentState changes. A
				// transition back to the same state exits it and enters it again.
				ForEachAction(a => a.OnStateExit());
				Enter(transition.target);
			}
		}

		private void LateUpdate()
		{
			ForEachAction(a => a.OnStateLateUpdated());
		}

		public void SetTrigger(string name)
		{
			// GetParameter gives null for an unknown name, so this line then throws a
			// NullReferenceException.
			statemachine.GetParameter(name).Value = true;
		}

		public void SetInstance(string name, object value)
		{
			statemachine.GetParameter(name).Value = value;
		}

		private void Enter(SerializedState state)
		{
			CurrentState = state;
			ForEachAction(a => a.OnStateEnter());
		}

		private void ForEachAction(System.Action<SerializedAction> message)
		{
			// Enabled is checked each time a message is sent, so an action that is disabled
			// mid-state stops receiving messages from the next one on.
			if(CurrentState)
				CurrentState.Actions.FindAll(a => a.Enabled).ForEach(message);
		}
	}
}
