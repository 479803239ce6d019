namespace PetHotel.GameLogic.World.Buildings
{
    /// <summary>
    /// A building of the hotel.
    /// </summary>
    public class BuildingRecord : AbstractRecord
    {
    }
}
