/*
 * On state entry, sets Interactable on the UGUIEventListener got for the button object; nothing
 * happens with no object set, and interactable defaults to false.
 */
using elbeRo.UI.UGUI;
using UnityEngine;
namespace elbeRo.Statemachine.Actions.UI
{
	[AddComponentMenu("UI/Set Interactable")]
	public sealed class SetInteractable : AbstractUIAction
	{
		[SerializeField]
		private GameObjectParameter button;
		[SerializeField]
		private BoolParameter interactable = false;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if(button.Value)
				UGUIEventListener.Get(button).Interactable = interactable;
		}
	}
}
