/*
 * Base for statemachine actions that work on a GameObject. The GameObjectParameter is either a
 * constant or a reference to a statemachine parameter. An empty AddComponentMenu path keeps the
 * class out of Unity's Add Component menu.
 */
using UnityEngine;

namespace elbeRo.Statemachine.Actions.GameObject
{
	[AddComponentMenu("")]
	public abstract class AbstractGameObjectAction : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		protected GameObjectParameter gameObject;
	}
}
