/*
 * On state entry, stores value's bool under key through PlayerPrefsManager, passing the optional
 * secret along.
 */
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/Set Bool")]
	public sealed class SetPlayerPrefBool : AbstractPlayerPrefAction
	{
		[SerializeField]
		private BoolParameter value;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PlayerPrefsManager.SetBool(key, value, encyptionSecret);
		}
	}
}
