/*
 * Shared fields for PlayerPrefs actions: the key and an optional secret, both handed to
 * PlayerPrefsManager.
 */
using UnityEngine;

namespace elbeRo.Statemachine.Actions.PlayerPrefs
{
	public abstract class AbstractPlayerPrefAction : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		protected StringParameter key;
		[SerializeField]
		[ParameterAttribute(Optional = true)]
		protected StringParameter encyptionSecret;
	}
}
