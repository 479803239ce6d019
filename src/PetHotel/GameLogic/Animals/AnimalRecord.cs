namespace PetHotel.GameLogic.Animals
{
    /// <summary>
    /// A guest animal of the hotel.
    /// </summary>
    public class AnimalRecord : AbstractRecord
    {
    }
}
