/*
 * Copies the int read from value into the referenced int parameter each time the base class calls
 * SetParameter, on entry and optionally every frame.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set Int")]
	public sealed class SetInt : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private IntParameter parameter;
		[SerializeField]
		private IntParameter value;

		protected override void SetParameter()
		{
			parameter.Value = (int)value;
		}
	}
}
