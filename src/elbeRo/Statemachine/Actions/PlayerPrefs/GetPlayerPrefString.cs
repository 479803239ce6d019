/*
 * On state entry, reads the string stored under key through PlayerPrefsManager, passing the
 * optional default and secret, and writes what it returns into the referenced result parameter.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/Get String")]
	public sealed class GetPlayerPrefString : AbstractPlayerPrefAction
	{
		[SerializeField]
		[ParameterAttribute(Optional = true)]
		private StringParameter defaultValue;

		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private StringParameter result;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = PlayerPrefsManager.GetString(key, defaultValue, encyptionSecret);
		}
	}
}
