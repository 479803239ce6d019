using Newtonsoft.Json;
using PetHotel.GameLogic.Agent;

namespace PetHotel.GameLogic.Animals
{
    public class AnimalRecord : AbstractAgentRecord
    {
        [JsonIgnore]
        public AnimalController Controller { get; set; }

        public int Satisfaction { get; set; }

        protected override IAgentController AgentController
        {
            get { return Controller; }
            set { Controller = (AnimalController)value; }
        }
    }
}
