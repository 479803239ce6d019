/*
 * Writes a random rotation from UnityEngine.Random.rotation into result on state entry, and again
 * on every update while everyFrame is set.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Random
{
	[AddComponentMenu("Random/Rotation")]
	public sealed class Rotation : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private QuaternionParameter result;
		[SerializeField]
		private bool everyFrame;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = UnityEngine.Random.rotation;
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if(everyFrame)
				result.Value = UnityEngine.Random.rotation;
		}
	}
}
