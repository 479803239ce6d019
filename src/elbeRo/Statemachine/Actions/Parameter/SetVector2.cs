/*
 * Copies the Vector2 read from value into the referenced Vector2 parameter each time the base
 * class calls SetParameter, on entry and optionally every frame.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set Vector2")]
	public sealed class SetVector2 : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter parameter;
		[SerializeField]
		private Vector2Parameter value;

		protected override void SetParameter()
		{
			parameter.Value = (Vector2)value;
		}
	}
}
