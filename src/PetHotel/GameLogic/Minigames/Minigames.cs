/*
 * Starts a minigame as a statemachine on a new GameObject and tracks it as the current runtime,
 * which the target also receives. Only one runs at a time: starting another destroys the previous
 * controller's object.
 */
using elbeRo.Statemachine;
using PetHotel.GameLogic.Minigames.Statemachine;
using UnityEngine;

namespace PetHotel.GameLogic.Minigames
{
    public static class MinigameDatabase
    {
        /// <summary>
        /// Loads the asset on every access.
        /// </summary>
        public static SerializedStatemachine EnclosureMinigame => Resources.Load<SerializedStatemachine>("Statemachines/EnclosureMinigame");
    }

    public static class MinigameRuntimeManager
    {
        public static MinigameRuntime Current { get; private set; }

        public static void StartMinigame(SerializedStatemachine minigame, IMinigameTarget target)
        {
            // The controller check fails once its object is destroyed, so an object that is
            // already gone isn't destroyed again.
            if (Current && Current.Controller)
            {
                Object.Destroy(Current.Controller.gameObject);
            }

            StatemachineController controller = new GameObject("Minigame").AddComponent<StatemachineController>();
            // Set after AddComponent, which on an active object has already run Awake.
            controller.Statemachine = minigame;
            Current = new MinigameRuntime(controller);
            target.CurrentMinigameRuntime = Current;
        }
    }

    public interface IMinigameTarget
    {
        MinigameRuntime CurrentMinigameRuntime { get; set; }
    }
}

namespace PetHotel.GameLogic.Minigames.Statemachine
{
    public sealed class MinigameRuntime
    {
        public MinigameRuntime(StatemachineController controller)
        {
            Controller = controller;
        }

        public StatemachineController Controller { get; private set; }

        /// <summary>
        /// A non-null test, so if (Current) works.
        /// </summary>
        public static implicit operator bool(MinigameRuntime obj)
        {
            return !ReferenceEquals(obj, null);
        }
    }
}
