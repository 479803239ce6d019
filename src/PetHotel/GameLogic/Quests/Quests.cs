/*
 * Quest data and the manager that tracks it. A Quest names its goal by a type's short name
 * together with an amount, and a QuestRecord tracks a player's progress on one. QuestManager adds
 * a record for each quest of the QuestSettings asset to a new player's record. ReportQuestProgress
 * moves matching open quests forward and raises changed, succeeded and finished events.
 */
using System;
using System.Collections.Generic;
using PetHotel.Events.Quests;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.Quests.Records;
using UnityEngine;

namespace PetHotel.GameLogic.Quests.Records
{
    /// <summary>
    /// A quest: reach the amount of progress towards the goal of that name.
    /// </summary>
    [Serializable]
    public sealed class Quest
    {
        public string goal;
        public int amount;
    }

    public class QuestRecord : AbstractRecord
    {
        public Quest Quest { get; set; }

        public int Progress { get; set; }

        public bool IsFinished { get; set; }
    }
}

namespace PetHotel.GameLogic.Quests.Goals
{
    /// <summary>
    /// An empty marker type; its name is what a quest's goal string matches.
    /// </summary>
    public sealed class InteractionGoal
    {
    }
}

namespace PetHotel.GameLogic.Quests
{
    public sealed class QuestProgress
    {
        /// <summary>
        /// Only the type's Name is compared against quest goals, so the namespace doesn't count.
        /// </summary>
        public Type Goal { get; private set; }

        public int Amount { get; private set; }

        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        public static QuestProgress Create<TGoal>(int amount)
        {
            return new QuestProgress { Goal = typeof(TGoal), Amount = amount };
        }

        public QuestProgress AddParameter(string name, object value)
        {
            // A repeated name overwrites the earlier value; returning this allows chaining.
            Parameters[name] = value;
            return this;
        }
    }

    public sealed class QuestSettings : ScriptableObject
    {
        [SerializeField]
        private List<Quest> quests;

        public List<Quest> Quests => quests;
    }

    public static class QuestManager
    {
        /// <summary>
        /// Starts the quests of Resources/Quests for a new player.
        /// </summary>
        public static void StartQuests(PlayerRecord record)
        {
            // A missing Quests asset makes Load return null, and this line then throws.
            foreach (Quest settings in Resources.Load<QuestSettings>("Quests").Quests)
            {
                // The record shares the asset's Quest object rather than a copy.
                QuestRecord quest = new QuestRecord { Quest = settings };
                record.Quests.Add(quest);
                EventSystem.Instance.Raise<QuestStarted>(e => e.Quest = quest);
            }
        }

        /// <summary>
        /// Advances each open quest of the progress's goal; at its amount the quest succeeds and
        /// finishes.
        /// </summary>
        public static void ReportQuestProgress(QuestProgress progress)
        {
            foreach (QuestRecord quest in LocalPlayer.Instance.Record.Quests)
            {
                // Listeners of the events below must not add or remove quests, because this loop
                // enumerates the list.
                if (quest.IsFinished || quest.Quest.goal != progress.Goal.Name)
                {
                    continue;
                }

                // Capped at the goal amount, e.g. with amount 3, progress 2 and a report of 5
                // gives 3, which then finishes the quest. A quest with amount 0 finishes on its
                // first non-negative report.
                quest.Progress = Math.Min(quest.Progress + progress.Amount, quest.Quest.amount);
                EventSystem.Instance.Raise<QuestChangedEvent>(e => e.Quest = quest);
                if (quest.Progress == quest.Quest.amount)
                {
                    // IsFinished is set first, so succeeded and finished listeners already see the
                    // quest closed.
                    quest.IsFinished = true;
                    EventSystem.Instance.Raise<QuestSucceeded>(e => e.Quest = quest);
                    EventSystem.Instance.Raise<QuestFinished>(e => e.Quest = quest);
                }
            }
        }
    }
}
