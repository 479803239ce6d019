/*
 * Saved state of an enclosure. It holds the unlocked and dirty flags, the two bowl states, its
 * animals with their spawnpoint indices, and one record per interactable object. Controllers are
 * marked JsonIgnore, so only this plain data reaches the JSON. LoadOrCreateInteractableObject uses
 * the same find-by-settings-or-append rule as the building record.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PetHotel.GameLogic.Animals;

namespace PetHotel.GameLogic.World.Buildings {
	public enum BowlState {
		/// <summary>
		/// Empty is the enum's default value, so bowls of a new record start empty.
		/// </summary>
		Empty,
		Full,
	}

	/// <summary>
	/// An animal of an enclosure, at the spawnpoint of that index.
	/// </summary>
	public class EnclosureAnimal {
		/// <summary>
		/// The animal's own saved record. Its Spawnpoint is given the scene component on spawn.
		/// </summary>
		public AnimalRecord Record { get; set; }

		public int Spawnpoint { get; set; }
	}

	public class EnclosureRecord : AbstractRecord {
		[JsonIgnore]
		public EnclosureController Controller { get; set; }

		public EnclosureSettings Settings { get; set; }

		public bool IsUnlocked { get; set; }

		/// <summary>
		/// Computed from Animals on each read, so it always matches the list.
		/// </summary>
		public bool IsEmpty => Animals.Count == 0;

		public bool IsDirty { get; set; }

		public BowlState FoodBowlState { get; set; }

		public BowlState WaterBowlState { get; set; }

		public List<EnclosureAnimal> Animals { get; private set; } = new List<EnclosureAnimal>();

		public List<InteractableObjectRecord> InteractableObjects { get; private set; } = new List<InteractableObjectRecord>();

		public InteractableObjectRecord LoadOrCreateInteractableObject(InteractableObjectSettings settings) {
			// Matched by reference to the settings asset. The first match wins, and a missing one
			// is created and stored.
			InteractableObjectRecord record = InteractableObjects.Find(o => o.Settings == settings);
			if (!record) {
				record = new InteractableObjectRecord { Settings = settings };
				InteractableObjects.Add(record);
			}
			return record;
		}
	}

	public class InteractableObjectRecord : AbstractRecord {
		[JsonIgnore]
		public InteractableObjectController Controller { get; set; }

		public InteractableObjectSettings Settings { get; set; }

		/// <summary>
		/// Objects start unlocked, whereas a new enclosure starts locked.
		/// </summary>
		public bool IsUnlocked { get; set; } = true;
	}
}
