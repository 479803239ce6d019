/*
 * On state entry, stores value's int under key through PlayerPrefsManager, passing the optional
 * secret along.
 */
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/Set Int")]
	public sealed class SetPlayerPrefInt : AbstractPlayerPrefAction
	{
		[SerializeField]
		private IntParameter value;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PlayerPrefsManager.SetInt(key, value, encyptionSecret);
		}
	}
}
