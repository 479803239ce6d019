/*
 * On state entry, reads the bool stored under key through PlayerPrefsManager, passing the optional
 * default and secret, and writes what it returns into the referenced result parameter.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/Get Bool")]
	public sealed class GetPlayerPrefBool : AbstractPlayerPrefAction
	{
		[SerializeField]
		[ParameterAttribute(Optional = true)]
		private BoolParameter defaultValue;

		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private BoolParameter result;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = PlayerPrefsManager.GetBool(key, defaultValue, encyptionSecret);
		}
	}
}
