namespace PetHotel.GameLogic.Quests.Records
{
    /// <summary>
    /// A quest of the player.
    /// </summary>
    public class QuestRecord : AbstractRecord
    {
    }
}
