/*
 * An animal's saved record: only Satisfaction is serialized, while the controller and spawnpoint
 * are runtime links that JSON skips.
 */
using Newtonsoft.Json;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.GameLogic.Animals
{
    public class AnimalRecord : AbstractAgentRecord
    {
        [JsonIgnore]
        public AnimalController Controller { get; set; }

        public int Satisfaction { get; set; }

        [JsonIgnore]
        public Spawnpoint Spawnpoint { get; set; }

        protected override IAgentController AgentController
        {
            get { return Controller; }
            // The cast makes the base record's controller and this typed Controller one value.
            set { Controller = (AnimalController)value; }
        }
    }
}
