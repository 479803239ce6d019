namespace PetHotel.GameLogic.World.Buildings
{
    public class EnclosureRecord : AbstractRecord
    {
    }
}
