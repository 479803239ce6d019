/*
 * Writes a random float from 0 to 1 inclusive into store on state entry, and again on every update
 * while everyFrame is set.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Random
{
	[AddComponentMenu("Random/Value")]
	public sealed class RandomValue : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter store;
		[SerializeField]
		private bool everyFrame;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			store.Value = UnityEngine.Random.value;
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if(everyFrame)
				store.Value = UnityEngine.Random.value;
		}
	}
}
