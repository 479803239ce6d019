/*
 * Defines two inventory events, for an added item and a removed item. Each carries the affected
 * ItemRecord on top of the player and change flags inherited from PlayerRecordEvent. Both clear
 * their item first and then pass to the base chain, which resets the flags and then the player.
 */
using PetHotel.GameLogic.Items;

namespace PetHotel.Events.Player.Inventory
{
    public sealed class ItemAddedEvent : AbstractInventoryEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public ItemAddedEvent()
        {
        }

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public ItemRecord Item
        {
            get;
            set;
        }

        public override void OnReturnedToPool()
        {
            // Because the item is cleared before the base call, every level of the hierarchy is
            // reset once pooling finishes.
            Item = null;
            base.OnReturnedToPool();
        }
    }

    public sealed class ItemRemovedEvent : AbstractInventoryEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public ItemRemovedEvent()
        {
        }

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public ItemRecord Item
        {
            get;
            set;
        }

        public override void OnReturnedToPool()
        {
            // Same reset order as ItemAddedEvent: item first, then flags and player in the base
            // classes.
            Item = null;
            base.OnReturnedToPool();
        }
    }
}
