/*
 * Base class for inventory events. Deriving from PlayerRecordEvent gives them both the player and
 * the record-change flags; it adds nothing of its own.
 */
namespace PetHotel.Events.Player.Inventory
{
    public abstract class AbstractInventoryEvent : PlayerRecordEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        protected AbstractInventoryEvent()
        {
        }
    }
}
