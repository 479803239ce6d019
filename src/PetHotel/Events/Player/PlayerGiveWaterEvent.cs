/*
 * Player event that names the enclosure given water. The pool-return override drops the enclosure
 * reference first, then the base drops the player.
 */
using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.Events.Player
{
    public sealed class PlayerGiveWaterEvent : AbstractPlayerEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public PlayerGiveWaterEvent()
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
