using System.Collections.Generic;

namespace elbeRo.Statemachine
{
	public interface IAction
	{
		bool Enabled { get; set; }

		SerializedState Parent { get; }

		UnityEngine.Object Instantiate(SerializedState parent);

		void OnStateEnter();

		void OnStateExit();

		void OnStateUpdated();

		void OnStateFixedUpdated();

		void OnStateLateUpdated();

		void OnAnimatorIK(int layer);

		void CollectObjectsUsingParameters(IList<AbstractParameter> list);

		bool IsUsingParameter(string name);
	}

	/// <summary>
	/// An action that runs in a state of a statemachine.
	/// </summary>
	public interface IStatemachineAction : IAction
	{}

	/// <summary>
	/// A condition of a transition between two states.
	/// </summary>
	public interface IStatemachineCondition
	{
		bool Validate();
	}
}
