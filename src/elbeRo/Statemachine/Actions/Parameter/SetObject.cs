/*
 * Copies value's Unity object into the referenced parameter on each SetParameter call; the cast
 * names UnityEngine.Object because System also declares Object here.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Parameter
{
	[AddComponentMenu("Parameter/Set Object")]
	public sealed class SetObject : AbstractParameterAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private ObjectParameter parameter;
		[SerializeField]
		private ObjectParameter value;

		protected override void SetParameter()
		{
			parameter.Value = (UnityEngine.Object)value;
		}
	}
}
