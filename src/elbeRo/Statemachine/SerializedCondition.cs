/*
 * A statemachine condition whose default Validate always returns false. Subclasses override
 * Validate to give a real test.
 */
using UnityEngine;

namespace elbeRo.Statemachine
{
	[AddComponentMenu("")]
	public class SerializedCondition : SerializedAction, IStatemachineCondition
	{
		public virtual bool Validate()
		{
			return false;
		}
	}
}
