/*
 * Base for actions that write a parameter: SetParameter runs once on state entry and again on
 * every state update while everyFrame is set.
 */
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	public abstract class AbstractParameterAction : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		protected bool everyFrame;

		public StatemachineController Controller
		{
			get
			{
				return Parent.ParentStatemachine.Controller;
			}
		}

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			SetParameter();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
				SetParameter();
		}

		protected abstract void SetParameter();
	}
}
