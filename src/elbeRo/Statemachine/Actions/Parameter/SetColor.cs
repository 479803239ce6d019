/*
 * Copies the Color read from value into the referenced color parameter each time the base class
 * calls SetParameter, on entry and optionally every frame.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set Color")]
	public sealed class SetColor : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private ColorParameter parameter;
		[SerializeField]
		private ColorParameter value;

		protected override void SetParameter()
		{
			parameter.Value = (Color)value;
		}
	}
}
