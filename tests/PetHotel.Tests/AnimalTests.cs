/*
 * Tests an AnimalController and the TutorialController inside a scene that has been started. Most
 * tests act on a controller built over a Dog GameObject and then check one of three things: the
 * Text objects under UICanvas whose names end in Message, the Debug log that the stubbed Animator
 * and AudioSource write to, or the local player's record. Engine.Step advances frames so that
 * timed effects can finish.
 */
using System.Linq;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.Tutorial;
using PetHotel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace PetHotel.Tests
{
    public class AnimalTests : SceneTest
    {
        private readonly AnimalController animal;

        public AnimalTests()
        {
            // xUnit builds a new instance for each test, so every test starts in a freshly started
            // scene.
            RunHost("click PlayButton\n");
            GameObject dog = new GameObject("Dog");
            // With sets the serialized field named animator by reflection and throws if no such
            // field exists.
            animal = new AnimalController(new AnimalRecord { Satisfaction = 60 }, dog.AddComponent<AnimalType>().With("animator", dog.AddComponent<Animator>()));
        }

        /// <summary>
        /// Each entry joins the name, text and sprite name with spaces, so a Message without a
        /// sprite ends in a space, as in "ItemMessage x1 Bone ".
        /// </summary>
        private static string[] Messages() => UICanvas.Instance.GetComponentsInChildren<Text>().Where(t => t.name.EndsWith("Message")).Select(t => t.name + " " + t.text + " " + t.GetComponent<Image>().sprite?.name).ToArray();

        [Fact]
        public void DropItemFliesTheItemToTheHudAndHighlightsIt()
        {
            // The canvas sits at x = 100 so that the check below passes only if the message's
            // world position was set, because the stubbed Transform adds the parent's position.
            UICanvas.Instance.transform.position = new Vector3(100f, 0f, 0f);
            animal.AnimalAgent.cachedGameObject.transform.position = new Vector3(40f, 80f, 0f);
            animal.DropItem(Resources.Load<ItemSettings>("Items/Bone"));
            Assert.Equal(new Vector3(40f, 80f, 0f), UICanvas.Instance.GetComponentsInChildren<Text>().First(t => t.name == "ItemMessage").transform.position);
            Engine.Step();

            Assert.Equal(new[] { "ItemMessage x1 Bone ", "ItemMessage  Icons/Bone" }, Messages().Where(m => m.StartsWith("Item")));
            Assert.Equal(1, LocalPlayer.Instance.Record.Items.Single().Count);
            Engine.Step(30);
            Assert.DoesNotContain(Messages(), m => m.StartsWith("Item"));
            // The stubbed AudioSource logs its clip's name, and a loaded asset is named by its
            // Resources path.
            Assert.Contains("Audio: Sounds/Pick\nAudio: Sounds/Reward", Log.ToString());
            // Passing true also searches inactive objects, so both images are found even when they
            // are hidden.
            Assert.All(new[] { "CollectTarget", "CollectedItem" }, name => Assert.Equal("Icons/Bone", Object.FindObjectOfType<UICanvas>().GetComponentsInChildren<Image>(true).First(i => i.name == name).sprite.name));
        }

        [Fact]
        public void DropRandomItemDropsAnItemOfTheGameSettings()
        {
            animal.DropRandomItem();
            // Loaded settings are named by their Resources path, so any item from the Items folder
            // passes.
            Assert.StartsWith("Items/", LocalPlayer.Instance.Record.Items.Single().ItemSettings.name);
        }

        [Fact]
        public void SatisfactionMessagesShowTheSignedPointsAndTheIcon()
        {
            animal.OnAddRemoveSatisfaction(5, true);
            animal.OnAddRemoveSatisfaction(-3, false);
            Assert.Equal(new[] { "SatisfactionMessage +5 Icons/SatisfactionMedium", "SatisfactionMessage -3 Icons/SatisfactionMedium" }, Messages());
        }

        [Fact]
        public void AgentActionsReachTheAnimator()
        {
            animal.GiveTreat(null);
            animal.React();
            animal.TriggerAnimation("Jump");
            animal.PlayAnimation("Eat", 1);
            // EndsWith skips whatever the scene logged earlier; the four calls must log in this
            // order, and PlayAnimation joins the state and number as Eat1.
            Assert.EndsWith("Animator Dog: Treat\nAnimator Dog: React\nAnimator Dog: Jump\nAnimator Dog: play Eat1\n", Log.ToString());
        }

        [Fact]
        public void DisposeClearsTheLinksOfRecordAndAgent()
        {
            animal.Dispose();
            animal.Dispose();
            Assert.Null(animal.AnimalRecord.Controller);
            Assert.Null(animal.AnimalAgent.Controller);
        }

        [Fact]
        public void TutorialControllerJoinsRecordAndBehaviourUntilDisposed()
        {
            TutorialBehaviour behaviour = Object.FindObjectOfType<TutorialBehaviour>();
            TutorialController controller = behaviour.Controller;
            Assert.Same(controller, LocalPlayer.Instance.Record.Tutorial.Controller);
            Assert.Same(behaviour.Runtime, controller.Runtime);
            var statemachine = controller.Runtime.Controller;

            controller.Dispose();
            Assert.Null(controller.Record.Controller);
            Assert.Null(behaviour.Controller);
            Assert.Null(behaviour.Runtime);
            // This passes only if the state machine object tests false, which for a Unity Object
            // means null or destroyed.
            Assert.False(statemachine);
        }
    }
}
