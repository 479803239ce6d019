namespace PetHotel.GameLogic.World.Buildings
{
    public class BuildingRecord : AbstractRecord
    {
    }
}
