/*
 * A scene animal that implements IAgent over its Animator: triggers and states are named, with an
 * optional variant number appended. Its controller is typed as AnimalController, and setting it
 * through IAgent casts.
 */
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.Items;
using UnityEngine;

namespace PetHotel.GameLogic.Animals
{
    public abstract class AbstractAnimalAgent : MonoBehaviour, IAgent
    {
        [SerializeField]
        private Animator animator;

        public AnimalController Controller { get; set; }

        public bool IsInteractable { get; set; }

        public GameObject cachedGameObject => gameObject;

        public Transform Transform => transform;

        IAgentController IAgent.Controller
        {
            get { return Controller; }
            // Assigning another IAgentController type through the interface throws
            // InvalidCastException.
            set { Controller = (AnimalController)value; }
        }

        /// <summary>
        /// With an index the trigger of that variant, e.g. Eat1.
        /// </summary>
        public void TriggerAnimation(string trigger, int index = -1)
        {
            animator.SetTrigger(index < 0 ? trigger : trigger + index);
        }

        public void PlayAnimation(string name, int index = -1)
        {
            // Play jumps straight to the state, while a trigger leaves the transition to the
            // Animator.
            animator.Play(index < 0 ? name : name + index);
        }

        public void GiveTreat(ItemRecord treatItem)
        {
            TriggerAnimation("Treat");
        }

        public void React()
        {
            TriggerAnimation("React");
        }
    }

    [AddComponentMenu("PetHotel/Animals/Animal")]
    public sealed class AnimalType : AbstractAnimalAgent
    {
    }
}
