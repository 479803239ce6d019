/*
 * Defines two building events. The unlock event carries only the inherited BuildingRecord. The
 * upgrade event also carries the UpgradeStateRecord of the upgrade involved.
 */
using PetHotel.GameLogic.World.Buildings.Statemachine;

namespace PetHotel.Events.World
{
    public sealed class BuildingUnlockEvent : AbstractBuildingEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public BuildingUnlockEvent()
        {
        }
    }

    public sealed class BuildingUpgradeEvent : AbstractBuildingEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public BuildingUpgradeEvent()
        {
        }

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public UpgradeStateRecord Upgrade
        {
            get;
            set;
        }

        public override void OnReturnedToPool()
        {
            // The upgrade record is cleared first, then the base clears the building, so a pooled
            // upgrade event holds neither record.
            Upgrade = null;
            base.OnReturnedToPool();
        }
    }
}
