/*
 * Writes a random point on a sphere's surface into result on state entry, and again on every
 * update while everyFrame is set.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Random
{
	[AddComponentMenu("Random/On Sphere")]
	public sealed class OnSphere : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector3Parameter result;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		private FloatParameter radius = 1F;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = UnityEngine.Random.onUnitSphere * (float)radius;
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if(everyFrame)
				result.Value = UnityEngine.Random.onUnitSphere * (float)radius;
		}
	}
}
