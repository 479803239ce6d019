/*
 * Defines four quest event types with no fields of their own. Each carries only the QuestRecord
 * from AbstractQuestEvent and relies on it to clear that record on pool return. Because they are
 * separate types, the kind of event is given by its type rather than by a field.
 */
namespace PetHotel.Events.Quests
{
    public sealed class QuestChangedEvent : AbstractQuestEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public QuestChangedEvent()
        {
        }
    }

    /// <summary>
    /// Like the other three quest events, it adds nothing to the base and needs no pool-return
    /// override.
    /// </summary>
    public sealed class QuestFinished : AbstractQuestEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public QuestFinished()
        {
        }
    }

    /// <summary>
    /// It is a separate type only, so it can be told apart from the other quest events.
    /// </summary>
    public sealed class QuestStarted : AbstractQuestEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public QuestStarted()
        {
        }
    }

    /// <summary>
    /// Raised with the quest that succeeded.
    /// </summary>
    public sealed class QuestSucceeded : AbstractQuestEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public QuestSucceeded()
        {
        }
    }
}
