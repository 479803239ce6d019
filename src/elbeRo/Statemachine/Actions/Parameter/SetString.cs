/*
 * Copies the string read from value into the referenced string parameter each time the base class
 * calls SetParameter, on entry and optionally every frame.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set String")]
	public sealed class SetString : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private StringParameter parameter;
		[SerializeField]
		private StringParameter value;

		protected override void SetParameter()
		{
			parameter.Value = (string)value;
		}
	}
}
