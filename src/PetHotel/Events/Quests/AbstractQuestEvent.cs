/*
 * Base class for quest events. It holds the QuestRecord involved and nulls it after the base
 * pool-return handling, so a pooled event releases the quest before it is reused.
 */
using PetHotel.GameLogic.Quests.Records;

namespace PetHotel.Events.Quests
{
    public abstract class AbstractQuestEvent : GameEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        protected AbstractQuestEvent() 
        {
        }
        
        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public QuestRecord Quest
        {
            get;
            set;
        }

        public override void OnReturnedToPool()
        {
            base.OnReturnedToPool();
            Quest = null;
        }
    }
}
