/*
 * The single local player. It holds its record, saves it as JSON to savegame.json in the
 * persistent data path and reloads it from there, raising events around each load. Load must run
 * before AddCredits, which uses the record.
 */
using System.IO;
using elbeRo.Serialization;
using PetHotel.Events.Player;
using PetHotel.GameLogic.Quests;
using UnityEngine;

namespace PetHotel.GameLogic.Player
{
    public sealed class LocalPlayer : IPlayer
    {
        private static readonly LocalPlayer instance = new LocalPlayer();

        public static LocalPlayer Instance => instance;

        public PlayerRecord Record { get; private set; }

        public static string SavePath => Path.Combine(Application.persistentDataPath, "savegame.json");

        public void AddCredits(int credits)
        {
            // There is no sign check, so a negative amount lowers Credits.
            Record.Credits += credits;
            EventSystem.Instance.Raise<PlayerRecordEvent>(e =>
            {
                e.Player = this;
                e.Type = PlayerRecordEvent.RecordChangeType.Credits;
            });
        }

        public void Save()
        {
            // Before any Load there is nothing to write.
            if (Record)
            {
                File.WriteAllText(SavePath, Serializer.ToJson(Record));
            }
        }

        /// <summary>
        /// Shuts the current record down, then reads the save game, or starts a new player when
        /// there is none.
        /// </summary>
        public void Load()
        {
            if (Record)
            {
                // Raised while Record still holds the old record, so listeners see the record that
                // is shutting down.
                EventSystem.Instance.Raise<PlayerShutdownEvent>(e => e.Player = this);
            }

            if (File.Exists(SavePath))
            {
                Record = Serializer.FromJson<PlayerRecord>(File.ReadAllText(SavePath));
            }
            else
            {
                Record = new PlayerRecord();
                // Quests start only for a new player, and a loaded save keeps its stored quests.
                // Record is set first, so QuestStarted listeners already see the new record.
                QuestManager.StartQuests(Record);
            }
            EventSystem.Instance.Raise<PlayerInitializedEvent>(e => e.Player = this);
        }
    }
}
