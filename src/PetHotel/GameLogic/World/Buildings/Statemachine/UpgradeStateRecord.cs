namespace PetHotel.GameLogic.World.Buildings.Statemachine
{
    /// <summary>
    /// An upgrade state of a building.
    /// </summary>
    public class UpgradeStateRecord : AbstractRecord
    {
    }
}
