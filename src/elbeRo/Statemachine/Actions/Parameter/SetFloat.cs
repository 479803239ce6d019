/*
 * Copies the float read from value into the referenced float parameter each time the base class
 * calls SetParameter, on entry and optionally every frame.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set Float")]
	public sealed class SetFloat : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter parameter;
		[SerializeField]
		private FloatParameter value;

		protected override void SetParameter()
		{
			parameter.Value = (float)value;
		}
	}
}
