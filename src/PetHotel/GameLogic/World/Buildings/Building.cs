/*
 * Builds the runtime side of each building when a player is initialized. A Building finds its
 * record in the player's list by settings asset, or appends a new one. A BuildingController then
 * registers itself on the Building and sets up each Enclosure: it loads or creates the enclosure
 * record, copies the building's unlocked flag down, creates an EnclosureController and spawns the
 * saved animals. On player shutdown the controller destroys each animal's agent GameObject,
 * disposes the animal and enclosure controllers, and clears Building.Controller.
 */
using System;
using System.Collections.Generic;
using PetHotel.Events.Player;
using PetHotel.GameLogic.Animals;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	/// <summary>
	/// Asset shared by a building and its enclosures. AnimalType is the prefab cloned for every
	/// spawned animal, and Price is the cost in credits charged by the unlock dialog.
	/// </summary>
	public sealed class BuildingSettings : ScriptableObject {
		[SerializeField]
		private AnimalType animalType;

		[SerializeField]
		private int price;

		public AnimalType AnimalType => animalType;

		public int Price => price;
	}

	public sealed class BuildingController : IDisposable {
		private readonly List<EnclosureController> enclosures = new List<EnclosureController>();

		public BuildingController(BuildingRecord record, Building building) {
			Record = record;
			Building = building;
			// Registered first so the Building points at this controller before its enclosures are
			// set up.
			building.Controller = this;
			foreach (Enclosure enclosure in building.Enclosures) {
				EnclosureRecord enclosureRecord = record.LoadOrCreateEnclosure(enclosure.Settings);
				// The enclosure's saved flag is overwritten by the building's on every load.
				// Enclosures of a locked building therefore always start locked.
				enclosureRecord.IsUnlocked = record.IsUnlocked;
				enclosures.Add(new EnclosureController(enclosureRecord, enclosure));
				// Enclosure.SpawnAnimal runs for each saved animal, in list order.
				enclosureRecord.Animals.ForEach(enclosure.SpawnAnimal);
			}
		}

		public BuildingRecord Record { get; private set; }

		public Building Building { get; private set; }

		public void Dispose() {
			foreach (EnclosureController enclosure in enclosures) {
				foreach (EnclosureAnimal animal in enclosure.Record.Animals) {
					// Animals with no controller set are skipped. Their agents are left alone.
					if (animal.Record.Controller) {
						UnityEngine.Object.Destroy(animal.Record.Controller.AnimalAgent.gameObject);
						animal.Record.Controller.Dispose();
					}
				}
				enclosure.Dispose();
			}
			// Cleared so that a later shutdown event finds no controller and does not dispose
			// twice.
			Building.Controller = null;
		}
	}

	[AddComponentMenu("PetHotel/World/Building")]
	public sealed class Building : MonoBehaviour {
		[SerializeField]
		private BuildingSettings settings;

		[SerializeField]
		private Enclosure[] enclosures;

		public BuildingController Controller { get; set; }

		public Enclosure[] Enclosures => enclosures;

		private void OnEnable() {
			EventSystem.Instance.AddListener<PlayerInitializedEvent>(HandlePlayerInitializedEvent);
			EventSystem.Instance.AddListener<PlayerShutdownEvent>(HandlePlayerShutdownEvent);
		}

		private void OnDisable() {
			EventSystem.Instance.RemoveListener<PlayerInitializedEvent>(HandlePlayerInitializedEvent);
			EventSystem.Instance.RemoveListener<PlayerShutdownEvent>(HandlePlayerShutdownEvent);
		}

		private void HandlePlayerInitializedEvent(PlayerInitializedEvent ev) {
			List<BuildingRecord> buildings = ev.Player.Record.Buildings;
			// Matched by reference to the settings asset, taking the first hit. A new record
			// starts with IsUnlocked false.
			BuildingRecord record = buildings.Find(b => b.Settings == settings);
			if (!record) {
				record = new BuildingRecord { Settings = settings };
				buildings.Add(record);
			}
			new BuildingController(record, this);
		}

		private void HandlePlayerShutdownEvent(PlayerShutdownEvent ev) {
			if (Controller != null) {
				Controller.Dispose();
			}
		}
	}
}
