namespace PetHotel.GameLogic.Quests.Records
{
    public class QuestRecord : AbstractRecord
    {
    }
}
