/*
 * Binds a saved enclosure record to its enclosure in the scene and keeps the two in step. The
 * constructor links both sides to itself and builds a child controller for each interactable
 * object that has settings. It then pushes the bowl, dirt and unlock state to the scene, and turns
 * the interactable objects on only when the enclosure holds animals. Interaction either launches
 * the enclosure minigame or, while the building is locked, goes through the unlock dialog and
 * missions first. Dispose undoes the links the constructor made.
 */
using System.Collections.Generic;
using elbeRo.Statemachine;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Minigames;
using PetHotel.GameLogic.Missions;
using PetHotel.GameLogic.Minigames.Statemachine;
using PetHotel.GameLogic.Player;
using PetHotel.UI.Dialogs;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	public sealed class EnclosureController : IMinigameTarget, System.IDisposable {
	    public Enclosure Enclosure { get; private set; }

	    public EnclosureRecord Record { get; private set; }

	    public bool IsUnlocked => Record.IsUnlocked;

	    public bool IsEmpty => Record.IsEmpty;

	    public bool IsDirty => Record.IsDirty;

	    public AnimalType AnimalType {
	        get { return Enclosure.Settings.Building.AnimalType; }
	    }

	    public BowlState FoodBowlState => Record.FoodBowlState;

	    public BowlState WaterBowlState => Record.WaterBowlState;

	    public BuildingController BuildingController => Enclosure.Building.Controller;

	    public MinigameRuntime CurrentMinigameRuntime { get; set; }

	    public bool IsInteractable {
	        get { return Enclosure.IsInteractable; }
	        set { Enclosure.IsInteractable = value; }
	    }

	    /// <summary>
	    /// Both the record and the scene enclosure point back to this controller, so either side
	    /// can reach it until Dispose clears those links.
	    /// </summary>
	    public EnclosureController(EnclosureRecord record, Enclosure enclosure) {

            Enclosure = enclosure;
            Record = record;
            Record.Controller = this;
            Enclosure.Controller = this;

            // Every object is switched off first. Only objects with Settings get a record and a
            // controller, so objects without settings stay non-interactable and untracked.
            for (int i = 0; i < enclosure.InteractableObjects.Length; i++) {
	            InteractableObject interactableObject = enclosure.InteractableObjects[i];
	            interactableObject.IsInteractable = false;
	            if (interactableObject.Settings) {
	                InteractableObjectRecord iObjectRecord = record.LoadOrCreateInteractableObject(interactableObject.Settings);
	                InteractableObjectController controller = new InteractableObjectController(iObjectRecord, interactableObject);
	                _interactableObjects.Add(controller);
	            }
	        }

            // Each update runs with immediately set to true, so the scene shows the saved state
            // without transitions. UpdateEnclosureState runs last, so the objects turn on only if
            // animals are present.
            UpdateBowls(true);
            UpdateDirt(true);
            UpdateUnlocked(true);
	        UpdateEnclosureState();
	    }

	    /// <summary>
	    /// When the building is already unlocked, the enclosure minigame starts with this enclosure
	    /// as its target and nothing else happens.
	    /// </summary>
	    public void TryInteraction() {
            if (BuildingController.Record.IsUnlocked) {
                MinigameRuntimeManager.StartMinigame(MinigameDatabase.EnclosureMinigame, this);
                return;
	        }

	        // The callback checks the unlock state again, because the dialog can close without the
	        // building being unlocked.
	        UIUnlockBuildingDialog.Instance.Show(BuildingController.Record,delegate {
	                if (BuildingController.Record.IsUnlocked) {
	                    // After unlocking, the target is the first empty, unlocked enclosure in
	                    // the building, which need not be this one. If there is none, nothing
	                    // happens.
	                    var targetEnclosure = BuildingController.Record.FindFirst(e => e.IsEmpty && e.IsUnlocked);
	                    if (targetEnclosure) {
	                        // The missions run as a coroutine for the local player. When they
	                        // finish, the interaction is retried on the target only if it still
	                        // has a controller.
	                        Coroutine.Create(MissionManager.Instance.StartMissions(LocalPlayer.Instance,new List<EnclosureRecord>{targetEnclosure}, () =>
	                        {
	                            if (targetEnclosure.Controller)
	                            {
	                                targetEnclosure.Controller.TryInteraction();
	                            }
	                        }));

	                    }
	                }
	            }
            );
	    }

	    public void EnableInteractableObjects(bool enable) {
	        Enclosure.EnableInteractableObjects(enable);
	    }

	    /// <summary>
	    /// Tests plain reference null, so `if (controller)` and `controller &amp;&amp; ...` both
	    /// mean "not null".
	    /// </summary>
	    public static implicit operator bool(EnclosureController obj) {
	        return !ReferenceEquals(obj, null);
	    }

	    public static bool operator true(EnclosureController obj) {
	        return !ReferenceEquals(obj, null);
	    }

	    public static bool operator false(EnclosureController obj) {
	        return ReferenceEquals(obj, null);
	    }

	    public void UpdateUnlocked(bool immediately) {
	        Enclosure.UpdateUnlocked(immediately);
	    }

		/// <summary>
		/// The interactable objects stay enabled only while the enclosure holds animals, so call
		/// this after animals are added or removed.
		/// </summary>
		public void UpdateEnclosureState() {
			EnableInteractableObjects(!IsEmpty);
		}

		public void UpdateDirt(bool immediately) {
	        Enclosure.UpdateDirt(Record.IsDirty, immediately);
	    }

	    private void UpdateBowls(bool immediately) {
	        UpdateFoodBowl(immediately);
	        UpdateWaterBowl(immediately);
	    }

	    public void UpdateFoodBowl(bool immediately) {
	        Enclosure.FoodBowl.UpdateState(Record.FoodBowlState, Record.IsUnlocked, immediately);
	    }

	    public void UpdateWaterBowl(bool immediately) {
	        Enclosure.WaterBowl.UpdateState(Record.WaterBowlState, Record.IsUnlocked, immediately);
	    }

	    /// <summary>
	    /// Walks the animals in record order and skips records with no live controller. Returns the
	    /// first match, or null when nothing matches or the enclosure is empty.
	    /// </summary>
	    public AnimalController FindFirst(System.Predicate<AnimalController> predicate) {
	        var animals = Record.Animals;
	        for (int i = 0, count = animals.Count; i < count; i++) {
	            AnimalRecord curRecord = animals[i].Record;
	            if (curRecord.Controller == null)
	                continue;

	            if (predicate(curRecord.Controller))
	                return curRecord.Controller;
	        }
	        return null;
	    }


	    /// <summary>
	    /// The field initializer runs before the constructor body, so this list already exists when
	    /// the constructor adds to it.
	    /// </summary>
	    private List<InteractableObjectController> _interactableObjects = new List<InteractableObjectController>();

	    /// <summary>
	    /// Disposes the children from last to first and removes each one, so the list ends empty.
	    /// It then clears the back-links only where the record and the enclosure are still present.
	    /// </summary>
	    public void Dispose() {
	        var index = _interactableObjects.Count;
	        while ((index -= 1) >= 0) {
	            _interactableObjects[index].Dispose();
	            _interactableObjects.RemoveAt(index);
	        }

	        if (Record) {
	            Record.Controller = null;
	        }

	        if (Enclosure) {
	            Enclosure.Controller = null;
	        }
	    }

	    /// <summary>
	    /// Reused on every call to avoid allocating a new list. Its contents are only meaningful
	    /// during a call.
	    /// </summary>
	    private List<Spawnpoint> _cachedSpawnpointList = new List<Spawnpoint>();
	    /// <summary>
	    /// Example: with spawnpoints A, B and C, and animals on A and C, only B is left, so B is
	    /// returned. Animals without a spawnpoint remove nothing. If every spawnpoint is taken, the
	    /// result is null.
	    /// </summary>
	    public Spawnpoint GetRandomFreeSpawnpoint() {
	        _cachedSpawnpointList.Clear();
	        _cachedSpawnpointList.AddRange(Enclosure.Spawnpoints);

	        for (int i = 0, count = Record.Animals.Count; i < count; i++) {
	            AnimalRecord animalRecord = Record.Animals[i].Record;

	            Spawnpoint animalSpawnpoint = animalRecord.Spawnpoint;

	            if (animalSpawnpoint != null) {
	                _cachedSpawnpointList.Remove(animalSpawnpoint);
	            }
	        }

	        if (_cachedSpawnpointList.Count > 0)
	            return _cachedSpawnpointList.RandomElement();

	        return null;
	    }
	}
}
