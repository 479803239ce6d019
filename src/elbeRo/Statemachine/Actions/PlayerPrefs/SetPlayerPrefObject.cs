/*
 * On state entry, stores value.Value as an object under key through PlayerPrefsManager, passing
 * the optional secret along.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/Set Object")]
	public sealed class SetPlayerPrefObject : AbstractPlayerPrefAction
	{
		[SerializeField]
		private InstanceParameter value;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PlayerPrefsManager.SetObject(key, value.Value, encyptionSecret);
		}
	}
}
