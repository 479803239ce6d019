/*
 * Contracts for statemachine parts. An action has an enable flag and a parent state, can be
 * instantiated for a state, and gets callbacks for the state's enter and exit, each update phase
 * and animator IK. It can also report the parameters it uses. IStatemachineAction only marks
 * actions of the statemachine itself, and a condition gives a yes or no through Validate.
 */
using System.Collections.Generic;

namespace elbeRo.Statemachine
{
	public interface IAction
	{
		bool Enabled { get; set; }

		SerializedState Parent { get; }

		/// <summary>
		/// Makes a copy of the action that belongs to the given state.
		/// </summary>
		UnityEngine.Object Instantiate(SerializedState parent);

		void OnStateEnter();

		void OnStateExit();

		void OnStateUpdated();

		void OnStateFixedUpdated();

		void OnStateLateUpdated();

		void OnAnimatorIK(int layer);

		/// <summary>
		/// Adds the parameters this action uses to the given list.
		/// </summary>
		void CollectObjectsUsingParameters(IList<AbstractParameter> list);

		bool IsUsingParameter(string name);
	}

	public interface IStatemachineAction : IAction
	{}

	public interface IStatemachineCondition
	{
		bool Validate();
	}
}
