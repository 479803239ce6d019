/*
 * Adds a serialized menu name, hidden from the inspector, for menu actions.
 */
using elbeRo.UI.Menu;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.UI
{
	public abstract class AbstractMenuAction : AbstractUIAction
	{
		[SerializeField]
		[HideInInspector]
		protected string menuName;
	}
}
