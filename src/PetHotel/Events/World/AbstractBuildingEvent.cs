/*
 * Base class for building events. It holds the BuildingRecord involved and nulls it after the base
 * pool-return handling, so a reused instance starts with no building attached.
 */
using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.Events.World
{
    public abstract class AbstractBuildingEvent : GameEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        protected AbstractBuildingEvent()
        {
        }

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public BuildingRecord Building
        {
            get;
            set;
        }

        public override void OnReturnedToPool()
        {
            base.OnReturnedToPool();

            Building = null;
        }
    }
}
