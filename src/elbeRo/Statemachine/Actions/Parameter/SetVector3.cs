/*
 * Copies the Vector3 read from value into the referenced Vector3 parameter each time the base
 * class calls SetParameter, on entry and optionally every frame.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set Vector3")]
	public sealed class SetVector3 : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector3Parameter parameter;
		[SerializeField]
		private Vector3Parameter value;

		protected override void SetParameter()
		{
			parameter.Value = (Vector3)value;
		}
	}
}
