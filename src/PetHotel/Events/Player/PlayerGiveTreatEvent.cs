/*
 * Player event that targets a single AnimalRecord, unlike the food and water events, which target
 * an enclosure. On pool return it clears the animal, then the base clears the player.
 */
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.Events.Player
{
    public sealed class PlayerGiveTreatEvent : AbstractPlayerEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public PlayerGiveTreatEvent()
        {
        }

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public AnimalRecord Animal
        {
            get;
            set;
        }

        public override void OnReturnedToPool()
        {
            Animal = null;
            base.OnReturnedToPool();
        }
    }
}
