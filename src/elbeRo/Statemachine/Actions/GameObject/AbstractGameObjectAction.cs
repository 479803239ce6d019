using UnityEngine;

namespace elbeRo.Statemachine.Actions.GameObject
{
	/// <summary>
	/// Base for actions on a GameObject given by the gameObject parameter.
	/// </summary>
	[AddComponentMenu("")]
	public abstract class AbstractGameObjectAction : SerializedAction, IStatemachineAction
	{
		[SerializeField]
		protected GameObjectParameter gameObject;
	}
}
