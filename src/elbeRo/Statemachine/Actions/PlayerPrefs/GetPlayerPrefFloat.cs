/*
 * On state entry, reads the float stored under key through PlayerPrefsManager, passing the
 * optional default and secret, and writes what it returns into the referenced result parameter.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/Get Float")]
	public sealed class GetPlayerPrefFloat : AbstractPlayerPrefAction
	{
		[SerializeField]
		[ParameterAttribute(Optional = true)]
		private FloatParameter defaultValue;

		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter result;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = PlayerPrefsManager.GetFloat(key, defaultValue, encyptionSecret);
		}
	}
}
