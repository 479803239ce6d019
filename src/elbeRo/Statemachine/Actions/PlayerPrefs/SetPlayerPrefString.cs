/*
 * On state entry, stores value's string under key through PlayerPrefsManager, passing the optional
 * secret along.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/Set String")]
	public sealed class SetPlayerPrefString : AbstractPlayerPrefAction
	{
		[SerializeField]
		private StringParameter value;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PlayerPrefsManager.SetString(key, value, encyptionSecret);
		}
	}
}
