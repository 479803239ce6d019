/*
 * Writes a random float between min and max into store on state entry, and again on every update
 * while everyFrame is set.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Random
{
	[AddComponentMenu("Random/Float Range")]
	public sealed class RandomRangeFloat : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		private FloatParameter min;
		[SerializeField]
		private FloatParameter max;
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter store;
		[SerializeField]
		private bool everyFrame;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// The float overload of Random.Range includes both ends, so min 1 and max 2 can yield
			// exactly 2.
			store.Value = UnityEngine.Random.Range((float)min, (float)max);
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if(everyFrame)
				store.Value = UnityEngine.Random.Range((float)min, (float)max);
		}
	}
}
