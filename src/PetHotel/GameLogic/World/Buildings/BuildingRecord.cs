/*
 * Saved state of one building: its settings asset, unlocked flag and enclosure records.
 * LoadOrCreateEnclosure finds a record by settings reference or appends a new one, so repeated
 * loads reuse the same record.
 */
using System;
using System.Collections.Generic;

namespace PetHotel.GameLogic.World.Buildings {
	public class BuildingRecord : AbstractRecord {
		public BuildingSettings Settings { get; set; }

		public bool IsUnlocked { get; set; }

		public List<EnclosureRecord> Enclosures { get; private set; } = new List<EnclosureRecord>();

		public EnclosureRecord FindFirst(Predicate<EnclosureRecord> predicate) {
			return Enclosures.Find(predicate);
		}

		/// <summary>
		/// The first record with this settings asset is returned, and only a missing one is created
		/// and stored.
		/// </summary>
		public EnclosureRecord LoadOrCreateEnclosure(EnclosureSettings settings) {
			EnclosureRecord record = Enclosures.Find(e => e.Settings == settings);
			if (!record) {
				record = new EnclosureRecord { Settings = settings };
				Enclosures.Add(record);
			}
			return record;
		}
	}
}
