/*
 * Player event that records which parts of the player's record changed, as a set of combinable
 * flags; the inventory events build on it. Returning it to the pool clears the player through the
 * base class, then resets the flags to none.
 */
using System;

namespace PetHotel.Events.Player
{
    public class PlayerRecordEvent : AbstractPlayerEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public PlayerRecordEvent()
        {
        }

        /// <summary>
        /// Each member is its own bit, so several changes fit in one value: Credits plus Inventory
        /// is 1 + 4 = 5.
        /// </summary>
        [Flags]
        public enum RecordChangeType
        {
            Credits = 1 << 0,
            Days = 1 << 1,
            Inventory = 1 << 2,
        }

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/        

        public RecordChangeType Type
        {
            get;
            set;
        }

        public override void OnReturnedToPool()
        {
            base.OnReturnedToPool();
            // Zero means no flag is set. The enum has no named zero member, so the literal is
            // used.
            Type = 0;
        }
    }
}
