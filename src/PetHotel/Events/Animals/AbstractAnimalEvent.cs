/*
 * Base class for events about a single animal. It carries the AnimalRecord involved and nulls it
 * after the base pool-return handling, so a reused instance never points at an earlier animal.
 */
using PetHotel.GameLogic.Animals;

namespace PetHotel.Events.Animals
{
    public abstract class AbstractAnimalEvent : GameEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        protected AbstractAnimalEvent()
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
            base.OnReturnedToPool();

            Animal = null;
        }
    }
}
