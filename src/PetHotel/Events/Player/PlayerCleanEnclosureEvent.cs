/*
 * Player event that names the enclosure being cleaned. On return to the pool it nulls the
 * enclosure, then lets AbstractPlayerEvent clear the player, so nothing is carried into the next
 * use.
 */
using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.Events.Player
{
    public sealed class PlayerCleanEnclosureEvent : AbstractPlayerEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public PlayerCleanEnclosureEvent()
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
