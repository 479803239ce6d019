/*
 * Drives a hosted game scene through scripted clicks and typed commands, then checks how an
 * Enclosure and its controller are wired. The tests cover the links between the Enclosure and its
 * controller, records, animals, interactable objects, quests and bowl visuals. The static helpers
 * look up the Enclosure on each use, so they still resolve after a load replaces its controller.
 */
using System.Collections.Generic;
using System.Linq;
using PetHotel.Events.Quests;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Minigames;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;
using UnityEngine;
using Xunit;

namespace PetHotel.Tests
{
    public class WorldTests : SceneTest
    {
        private static Enclosure Run => Object.FindObjectOfType<Enclosure>();

        /// <summary>
        /// GetComponentsInChildren without an argument skips inactive objects, so this only reports
        /// children that are currently active.
        /// </summary>
        private static bool Active(string name) => Run.GetComponentsInChildren<Transform>().Any(t => t.name == name);

        [Fact]
        public void UnlockingTheBuildingBringsAnAnimalAndStartsTheMinigame()
        {
            RunHost("click PlayButton\nclick DogRun\nclick UnlockYes\n");
            EnclosureController controller = Run.Controller;
            // The controller is reached both from the scene object and from the player's first
            // building's first enclosure, and both paths must give the same instance.
            Assert.Same(controller, LocalPlayer.Instance.Record.Buildings[0].Enclosures[0].Controller);
            Assert.Same(Run.Building.Controller, controller.BuildingController);
            Assert.Same(Run.InteractableObjects[0], Run.InteractableObjects[0].Controller.InteractableObject);
            // After the host script's first UnlockYes click the enclosure is still locked: the
            // lock is shown, the food bowl is hidden and the first object cannot be interacted
            // with.
            Assert.True(Active("Lock") && !Active("FoodBowl") && !Run.InteractableObjects[0].IsInteractable);
            Assert.False(controller.IsUnlocked);

            Program.Handle("type rosebud");
            Program.Handle("click DogRun");
            Program.Handle("click UnlockYes");
            // The second unlock attempt spends the credits down to 0, unlocks the enclosure, swaps
            // the lock for the food bowl, spawns exactly one animal on a scene spawnpoint and
            // attaches the current minigame runtime.
            Assert.Equal(0, LocalPlayer.Instance.Record.Credits);
            Assert.True(controller.IsUnlocked && !Active("Lock") && Active("FoodBowl"));
            AnimalRecord animal = controller.Record.Animals.Single().Record;
            Assert.Contains(animal.Spawnpoint, Run.Spawnpoints);
            Assert.Same(animal, animal.Controller.AnimalAgent.Controller.AnimalRecord);
            Assert.Same(MinigameRuntimeManager.Current, controller.CurrentMinigameRuntime);

            Program.Handle("click Ball");
            // Clicking the ball stores its record in the minigame state machine's "Interactable"
            // parameter.
            Assert.Same(Run.InteractableObjects[0].Controller.Record, MinigameRuntimeManager.Current.Controller.Statemachine.GetParameter("Interactable").Value);

            // After saving, the second object's settings are set to null before the load. The load
            // leaves the old record and animal detached from their controllers, builds a new
            // controller with a live animal, and ends with the second object non-interactable.
            Program.Handle("type player --save");
            Run.InteractableObjects[1].With("settings", null);
            Program.Handle("type player --load x");
            Assert.Null(controller.Record.Controller);
            Assert.NotSame(controller, Run.Controller);
            Assert.Null(animal.Controller);
            Assert.NotNull(Run.Controller.Record.Animals.Single().Record.Controller);
            Assert.True(Run.InteractableObjects[0].IsInteractable && !Run.InteractableObjects[1].IsInteractable);
        }

        [Fact]
        public void InteractionPlaysAndAdvancesTheQuest()
        {
            RunHost("click PlayButton\n");
            InteractableObjectController ball = Run.InteractableObjects[0].Controller;
            List<string> quests = new List<string>();
            System.Action<QuestChangedEvent> changed = e => quests.Add("changed " + e.Quest.Progress);
            System.Action<QuestFinished> finished = e => quests.Add("finished");
            EventSystem.Instance.AddListener(changed);
            EventSystem.Instance.AddListener(finished);
            // Interacting with no animal must raise no quest events.
            ball.StartInteraction(null);
            Assert.Empty(quests);

            Run.Controller.Record.Animals.Add(new EnclosureAnimal { Record = new AnimalRecord() });
            Run.SpawnAnimal(Run.Controller.Record.Animals[0]);
            AnimalRecord animal = Run.Controller.Record.Animals[0].Record;
            // Four interactions move the quest through progress 1, 2 and 3 and then finish it. The
            // listeners are removed before the assertion so that later events cannot change the
            // list.
            for (int i = 0; i < 4; i++)
                ball.StartInteraction(animal);
            EventSystem.Instance.RemoveListener(changed);
            EventSystem.Instance.RemoveListener(finished);

            Assert.Equal(new[] { "changed 1", "changed 2", "changed 3", "finished" }, quests);
            Assert.Contains("Animator Animals/Dog(Clone): Play\nAnimator Ball: Roll\nAudio: Sounds/Ball", Log.ToString());
        }

        [Fact]
        public void SpawnpointsAnimalsAndBowlsFollowTheRecord()
        {
            RunHost("click PlayButton\n");
            EnclosureController controller = Run.Controller;
            // Spawnpoint 1 is already taken, so the only free spawnpoint returned is index 0.
            controller.Record.Animals.Add(new EnclosureAnimal { Record = new AnimalRecord(), Spawnpoint = 1 });
            Run.SpawnAnimal(controller.Record.Animals[0]);
            Assert.Same(Run.Spawnpoints[0], controller.GetRandomFreeSpawnpoint());
            controller.Record.Animals.Add(new EnclosureAnimal { Record = new AnimalRecord { Satisfaction = 5 } });
            // FindFirst only sees spawned animals, so the second animal is missing until
            // SpawnAnimal runs. Once it has spawned, no spawnpoint is left free.
            Assert.Null(controller.FindFirst(a => a.AnimalRecord.Satisfaction == 5));
            Run.SpawnAnimal(controller.Record.Animals[1]);
            Assert.Null(controller.GetRandomFreeSpawnpoint());
            Assert.NotNull(controller.FindFirst(a => a.AnimalRecord.Satisfaction == 5));

            // With the enclosure unlocked, dirty and its water bowl full, the forced updates show
            // the dirt, the water content and the food bowl, but leave the food content hidden.
            controller.Record.IsUnlocked = controller.Record.IsDirty = true;
            controller.Record.WaterBowlState = BowlState.Full;
            controller.UpdateFoodBowl(true);
            controller.UpdateWaterBowl(true);
            controller.UpdateDirt(true);
            Assert.True(Active("Dirt") && Active("WaterBowlContent") && Active("FoodBowl") && !Active("FoodBowlContent"));
        }
    }
}
