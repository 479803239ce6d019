/*
 * Writes the frame's delta time into store on state entry, and again on every update while
 * everyFrame is set.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.Time
{
	[AddComponentMenu("Time/Get DeltaTime")]
	public sealed class GetDeltaTime : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter store;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		private bool unscaled = true;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			store.Value = unscaled ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime;
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if(everyFrame)
				store.Value = unscaled ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime;
		}
	}
}
