/*
 * Writes a random rotation from UnityEngine.Random.rotationUniform, whose samples are spread
 * uniformly, into result on state entry, and again each update while everyFrame is set.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Random
{
	[AddComponentMenu("Random/Rotation Uniform")]
	public sealed class RotationUniform : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private QuaternionParameter result;
		[SerializeField]
		private bool everyFrame;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = UnityEngine.Random.rotationUniform;
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if(everyFrame)
				result.Value = UnityEngine.Random.rotationUniform;
		}
	}
}
