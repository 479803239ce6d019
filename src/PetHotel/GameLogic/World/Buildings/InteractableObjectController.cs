/*
 * Binds one interactable object in an enclosure to its saved record. Clicks on the object are
 * forwarded to the running minigame's state machine, but only while the enclosure holds animals;
 * the machine receives the record and an "Interact" trigger. StartInteraction, called separately,
 * plays the animal and object animations and the sound, then reports quest progress. Dispose
 * removes the click handler and clears the links.
 */
using elbeRo.Statemachine;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Minigames;
using PetHotel.GameLogic.Minigames.Statemachine;
using PetHotel.GameLogic.Quests;
using PetHotel.GameLogic.Quests.Goals;
using UnityEngine;
using elbeRo.UI.UGUI;

namespace PetHotel.GameLogic.World.Buildings {
	public sealed class InteractableObjectController : System.IDisposable {
	    public InteractableObject InteractableObject { get; private set; }

	    public InteractableObjectRecord Record { get; private set; }

	    public bool IsUnlocked => Record.IsUnlocked;

	    public EnclosureController EnclosureController => InteractableObject.Enclosure.Controller;

	    public MinigameRuntime CurrentMinigameRuntime { get; set; }

		public InteractableObjectController(InteractableObjectRecord record, InteractableObject interactableObject) {
            InteractableObject = interactableObject;
            Record = record;
            Record.Controller = this;
            InteractableObject.Controller = this;

            // This click subscription is removed in Dispose; without that, a disposed controller
            // would keep receiving clicks.
            UGUIEventListener.Get(interactableObject.gameObject).onPointerClick += HandlePointerClickEvent;

            UpdateUnlocked(true);
	    }

	    /// <summary>
	    /// Does nothing when no minigame is running. Otherwise it stores this record under
	    /// "Interactable" before firing "Interact", so the state machine can read which object was
	    /// used.
	    /// </summary>
	    public void TryInteraction() {
	        if (MinigameRuntimeManager.Current) {
	            MinigameRuntimeManager.Current.Controller.SetInstance("Interactable", Record);
	            MinigameRuntimeManager.Current.Controller.SetTrigger("Interact");
	        }
	    }

		public void UpdateUnlocked(bool immediately) {
	        InteractableObject.UpdateUnlocked(immediately);
	    }
		
	    public void StartInteraction(AnimalRecord animalRecord) {
		    // An empty enclosure stops everything here, including the sound and the quest report.
		    if (EnclosureController.IsEmpty)
		    {
                return;
		    }

		    // Animal
		    if (animalRecord && animalRecord.Controller != null)
		    {
		        animalRecord.Controller.TriggerAnimation(Record.Settings.AnimalTrigger);
		    }

		    // Gameobject
		    if (InteractableObject)
		    {
		        InteractableObject.TriggerAnimation(Record.Settings.ObjectTrigger);
		    }

		    // The sound is placed at the animal's transform when the animal has a controller;
		    // otherwise null is passed.
		    AudioManager.Play(Record.Settings.Sound, animalRecord && animalRecord.Controller != null ? animalRecord.Controller.Agent.Transform : null);
	        // Each call counts as one interaction toward an InteractionGoal. It carries the animal
	        // record, which may be null, and this object's settings.
	        QuestManager.ReportQuestProgress(QuestProgress.Create<InteractionGoal>(1).AddParameter("record", animalRecord).AddParameter("asset", Record.Settings));
	    }

	    /// <summary>
	    /// Tests plain reference null, so `if (controller)` means "not null".
	    /// </summary>
	    public static implicit operator bool(InteractableObjectController obj) {
	        return !ReferenceEquals(obj, null);
	    }

	    public static bool operator true(InteractableObjectController obj) {
	        return !ReferenceEquals(obj, null);
	    }

	    public static bool operator false(InteractableObjectController obj) {
	        return ReferenceEquals(obj, null);
	    }

	    public void Dispose() {
		    // Removes the click handler added in the constructor before clearing the back-links on
		    // the record and the scene object.
		    UGUIEventListener.Get(InteractableObject.cachedGameObject).onPointerClick -= HandlePointerClickEvent;

            if (Record) {
	            Record.Controller = null;
	        }

	        if (InteractableObject) {
	            InteractableObject.Controller = null;
	        }
	    }

	    /// <summary>
	    /// Clicks are ignored while the enclosure has no animals, matching the check in
	    /// StartInteraction.
	    /// </summary>
	    private void HandlePointerClickEvent(GameObject go)
	    {
		    if (EnclosureController.IsEmpty) {
			    return;
		    }
		    
		    TryInteraction();
	    }
	}
}
