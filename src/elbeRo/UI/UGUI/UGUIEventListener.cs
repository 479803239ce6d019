/*
 * Passes UI pointer clicks on its GameObject to the onPointerClick delegate, along with that
 * GameObject, unless Interactable has been set to false.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace elbeRo.UI.UGUI
{
	public class UGUIEventListener : MonoBehaviour, IPointerClickHandler
	{
		public Action<GameObject> onPointerClick;

		private bool interactable = true;

		public bool Interactable
		{
			get
			{
				return interactable;
			}
			set
			{
				interactable = value;
			}
		}

		/// <summary>
		/// An existing listener is reused, so callers can attach handlers repeatedly without adding
		/// duplicate components.
		/// </summary>
		public static UGUIEventListener Get(GameObject go)
		{
			UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
			if(!listener)
				listener = go.AddComponent<UGUIEventListener>();
			return listener;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if(interactable && onPointerClick != null)
				onPointerClick(gameObject);
		}
	}
}
