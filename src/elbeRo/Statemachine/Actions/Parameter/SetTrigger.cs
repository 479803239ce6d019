/*
 * Copies value, read as a bool, into the referenced trigger parameter each time the base class
 * calls SetParameter, on entry and optionally every frame.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set Trigger")]
	public sealed class SetTrigger : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private TriggerParameter parameter;
		[SerializeField]
		private TriggerParameter value;

		protected override void SetParameter()
		{
			parameter.Value = (bool)value;
		}
	}
}
