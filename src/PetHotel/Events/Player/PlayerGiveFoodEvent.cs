/*
 * Player event that names the enclosure given food. Returning it to the pool nulls the enclosure
 * first, and the AbstractPlayerEvent override then clears the player.
 */
using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.Events.Player
{
    public sealed class PlayerGiveFoodEvent : AbstractPlayerEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public PlayerGiveFoodEvent()
        {
        }

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public EnclosureRecord Enclosure
        {
            get;
            set;
        }

        public override void OnReturnedToPool()
        {
            Enclosure = null;
            base.OnReturnedToPool();
        }
    }
}
