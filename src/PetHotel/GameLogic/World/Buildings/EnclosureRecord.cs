namespace PetHotel.GameLogic.World.Buildings
{
    /// <summary>
    /// An enclosure of a building.
    /// </summary>
    public class EnclosureRecord : AbstractRecord
    {
    }
}
