/*
 * On state entry, reads the int stored under key through PlayerPrefsManager, passing the optional
 * default and secret, and writes what it returns into the referenced result parameter.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/Get Int")]
	public sealed class GetPlayerPrefInt : AbstractPlayerPrefAction
	{
		[SerializeField]
		[ParameterAttribute(Optional = true)]
		private IntParameter defaultValue;

		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private IntParameter result;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = PlayerPrefsManager.GetInt(key, defaultValue, encyptionSecret);
		}
	}
}
