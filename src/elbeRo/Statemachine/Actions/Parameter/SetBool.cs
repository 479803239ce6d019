/*
 * Copies the bool read from value into the referenced bool parameter each time the base class
 * calls SetParameter, on entry and optionally every frame.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set Bool")]
	public sealed class SetBool : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private BoolParameter parameter;
		[SerializeField]
		private BoolParameter value;

		protected override void SetParameter()
		{
			parameter.Value = (bool)value;
		}
	}
}
