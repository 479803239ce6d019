using UnityEngine;

namespace elbeRo.Statemachine
{
	/// <summary>
	/// Base for every condition asset. It is copied and bound to the parameters like an action.
	/// </summary>
	[AddComponentMenu("")]
	public class SerializedCondition : SerializedAction, IStatemachineCondition
	{
		public virtual bool Validate()
		{
			return false;
		}
	}
}
