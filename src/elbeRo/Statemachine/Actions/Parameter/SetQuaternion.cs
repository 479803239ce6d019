/*
 * Copies the Quaternion read from value into the referenced quaternion parameter each time the
 * base class calls SetParameter, on entry and optionally every frame.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set Quaternion")]
	public sealed class SetQuaternion : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private QuaternionParameter parameter;
		[SerializeField]
		private QuaternionParameter value;

		protected override void SetParameter()
		{
			parameter.Value = (Quaternion)value;
		}
	}
}
