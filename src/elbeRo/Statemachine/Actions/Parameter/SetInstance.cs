/*
 * Copies value.Value into the referenced instance parameter each time the base class calls
 * SetParameter, on state entry and optionally on every update.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set Instance")]
	public sealed class SetInstance : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private InstanceParameter parameter;
		[SerializeField]
		private InstanceParameter value;

		protected override void SetParameter()
		{
			parameter.Value = value.Value;
		}
	}
}
