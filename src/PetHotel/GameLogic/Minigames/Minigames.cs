using elbeRo.Statemachine;
using PetHotel.GameLogic.Minigames.Statemachine;

namespace PetHotel.GameLogic.Minigames
{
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

        public static implicit operator bool(MinigameRuntime obj)
        {
            return !ReferenceEquals(obj, null);
        }
    }
}
