/*
 * Event type with no fields of its own. It carries only the animal inherited from
 * AbstractAnimalEvent, which that class clears when the instance goes back to the pool.
 */
namespace PetHotel.Events.Animals
{
    public sealed class SatisfactionChangedEvent : AbstractAnimalEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public SatisfactionChangedEvent()
        {
        }
    }
}
