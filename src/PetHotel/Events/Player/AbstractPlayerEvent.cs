/*
 * Base class for player events. It holds the IPlayer involved and nulls it after the base
 * pool-return handling, so a pooled instance keeps no reference to a player between uses.
 */
using PetHotel.GameLogic.Player;

namespace PetHotel.Events.Player
{
    public abstract class AbstractPlayerEvent : GameEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        protected AbstractPlayerEvent()
        {
        }

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public IPlayer Player
        {
            get;
            set;
        }

        public override void OnReturnedToPool()
        {
            base.OnReturnedToPool();
            Player = null;
        }
    }
}
