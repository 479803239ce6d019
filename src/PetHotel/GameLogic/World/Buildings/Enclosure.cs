/*
 * Scene components that make up an enclosure. Enclosure holds references to its bowls,
 * spawnpoints, lock and dirt objects, and interactable objects. Its EnclosureController, which is
 * set from outside, decides the lock state and receives clicks. SpawnAnimal clones the animal
 * prefab from the building settings, which it reaches through the enclosure settings, and places
 * the clone at a spawnpoint. Bowl shows or hides itself and its content from a bowl state.
 */
using elbeRo.UI.UGUI;
using PetHotel.GameLogic.Animals;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	public sealed class EnclosureSettings : ScriptableObject {
		[SerializeField]
		private BuildingSettings building;

		public BuildingSettings Building => building;
	}

	[AddComponentMenu("PetHotel/World/Spawnpoint")]
	public sealed class Spawnpoint : MonoBehaviour {
	}

	/// <summary>
	/// A bowl of an enclosure; its content shows while it is full.
	/// </summary>
	[AddComponentMenu("PetHotel/World/Bowl")]
	public sealed class Bowl : MonoBehaviour {
		[SerializeField]
		private GameObject content;

		/// <summary>
		/// A locked enclosure hides the whole bowl. The content also needs state Full to show.
		/// </summary>
		public void UpdateState(BowlState state, bool unlocked, bool immediately) {
			gameObject.SetActive(unlocked);
			content.SetActive(state == BowlState.Full);
		}
	}

	[AddComponentMenu("PetHotel/World/Enclosure")]
	public sealed class Enclosure : MonoBehaviour {
		[SerializeField]
		private EnclosureSettings settings;

		[SerializeField]
		private Building building;

		[SerializeField]
		private InteractableObject[] interactableObjects;

		[SerializeField]
		private Bowl foodBowl;

		[SerializeField]
		private Bowl waterBowl;

		[SerializeField]
		private Spawnpoint[] spawnpoints;

		[SerializeField]
		private GameObject lockObject;

		[SerializeField]
		private GameObject dirt;

		public EnclosureSettings Settings => settings;

		public Building Building => building;

		public EnclosureController Controller { get; set; }

		public bool IsInteractable { get; set; } = true;

		public InteractableObject[] InteractableObjects => interactableObjects;

		public Bowl FoodBowl => foodBowl;

		public Bowl WaterBowl => waterBowl;

		public Spawnpoint[] Spawnpoints => spawnpoints;

		public void EnableInteractableObjects(bool enable) {
			foreach (InteractableObject interactableObject in interactableObjects) {
				// Objects whose controller is not set keep their current interactable state.
				if (interactableObject.Controller != null)
					interactableObject.IsInteractable = enable;
			}
		}

		public void UpdateUnlocked(bool immediately) {
			// Needs Controller to be set. The lock object shows while the enclosure is locked.
			lockObject.SetActive(!Controller.IsUnlocked);
		}

		public void UpdateDirt(bool dirty, bool immediately) {
			dirt.SetActive(dirty);
		}

		/// <summary>
		/// Makes the animal's agent at its spawnpoint, and its controller.
		/// </summary>
		public void SpawnAnimal(EnclosureAnimal animal) {
			// A new clone of the building's animal prefab for each call. It is parented to this
			// enclosure below.
			AnimalType agent = Instantiate(settings.Building.AnimalType);
			agent.transform.SetParent(transform);
			// animal.Spawnpoint is an index into spawnpoints. For example, 1 places the animal at
			// the second entry, and an index at or past the array length throws
			// IndexOutOfRangeException.
			agent.transform.position = spawnpoints[animal.Spawnpoint].transform.position;
			// The record keeps the spawnpoint component itself, next to the saved index.
			animal.Record.Spawnpoint = spawnpoints[animal.Spawnpoint];
			new AnimalController(animal.Record, agent);
		}

		private void Awake() {
			// Wired once in Awake. A click does nothing while IsInteractable is false or no
			// controller is set.
			UGUIEventListener.Get(gameObject).onPointerClick += go => {
				if (IsInteractable && Controller) {
					Controller.TryInteraction();
				}
			};
		}
	}
}
