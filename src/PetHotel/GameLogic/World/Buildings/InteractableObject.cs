/*
 * Clickable scene objects inside an enclosure and their settings. The settings name one animator
 * trigger for the animal and one for the object, plus a sound. The component's interactable flag
 * is kept on the UGUIEventListener of its own GameObject, so it is the same flag that gates the
 * pointer events. UpdateUnlocked shows or hides the whole object from Controller.IsUnlocked, so a
 * controller must be set first.
 */
using elbeRo.UI.UGUI;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	public sealed class InteractableObjectSettings : ScriptableObject {
		[SerializeField]
		private string animalTrigger;

		[SerializeField]
		private string objectTrigger;

		[SerializeField]
		private AudioClip sound;

		public string AnimalTrigger => animalTrigger;

		public string ObjectTrigger => objectTrigger;

		public AudioClip Sound => sound;
	}

	[AddComponentMenu("PetHotel/World/Interactable Object")]
	public sealed class InteractableObject : MonoBehaviour {
		[SerializeField]
		private InteractableObjectSettings settings;

		[SerializeField]
		private Enclosure enclosure;

		[SerializeField]
		private Animator animator;

		public InteractableObjectSettings Settings => settings;

		public Enclosure Enclosure => enclosure;

		public InteractableObjectController Controller { get; set; }

		public GameObject cachedGameObject => gameObject;

		public bool IsInteractable {
			// Each access goes through UGUIEventListener.Get on this GameObject. Reading and
			// writing therefore use the same listener.
			get { return UGUIEventListener.Get(gameObject).Interactable; }
			set { UGUIEventListener.Get(gameObject).Interactable = value; }
		}

		public void UpdateUnlocked(bool immediately) {
			// A locked object is deactivated entirely, which also hides it from clicks.
			gameObject.SetActive(Controller.IsUnlocked);
		}

		public void TriggerAnimation(string trigger) {
			// The trigger name must match a trigger parameter of this animator.
			animator.SetTrigger(trigger);
		}
	}
}
