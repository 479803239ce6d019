/*
 * Writes a random int from min to max into store on state entry, and again on every update while
 * everyFrame is set.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Random
{
	[AddComponentMenu("Random/Int Range")]
	public sealed class RandomRangeInt : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		private IntParameter min;
		[SerializeField]
		private IntParameter max;
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private IntParameter store;
		[SerializeField]
		private bool everyFrame;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// The int overload of Random.Range excludes max, so min 0 and max 3 yields 0, 1 or 2.
			store.Value = UnityEngine.Random.Range(min, max);
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if(everyFrame)
				store.Value = UnityEngine.Random.Range(min, max);
		}
	}
}
