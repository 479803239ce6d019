/*
 * On state entry, reads the object stored under key through PlayerPrefsManager.GetObject, passing
 * defaultValue.Value and the optional secret, and writes what it returns into the referenced
 * result parameter.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/Get Object")]
	public sealed class GetPlayerPrefObject : AbstractPlayerPrefAction
	{
		[SerializeField]
		[ParameterAttribute(Optional = true)]
		private InstanceParameter defaultValue;

		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private InstanceParameter result;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = PlayerPrefsManager.GetObject<object>(key, defaultValue.Value, encyptionSecret);
		}
	}
}
