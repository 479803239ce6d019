/*
 * On state entry, stores value's float under key through PlayerPrefsManager, passing the optional
 * secret along.
 */
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/Set Float")]
	public sealed class SetPlayerPrefFloat : AbstractPlayerPrefAction
	{
		[SerializeField]
		private FloatParameter value;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PlayerPrefsManager.SetFloat(key, value, encyptionSecret);
		}
	}
}
