/*
 * Exercises the event bus and the local player. Listeners added in the constructor write each
 * PlayerRecordEvent and ItemAddedEvent into raised, and Dispose removes them before SceneTest
 * resets the engine. The tests check dispatch by event type and that events are cleared between
 * raises. They also check that credits and items update the record with matching events, and that
 * save and load round-trip the record while announcing the replaced and new player.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using PetHotel.Events.Player;
using PetHotel.Events.Player.Inventory;
using PetHotel.GameLogic;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Player;
using Xunit;

namespace PetHotel.Tests
{
    public class PlayerTests : SceneTest
    {
        private readonly List<string> raised = new List<string>();
        private readonly Action<PlayerRecordEvent> onRecord;
        private readonly Action<ItemAddedEvent> onItem;

        public PlayerTests()
        {
            // Each entry names the event with its change type or item count, so tests can compare
            // the exact order of events as plain strings.
            onRecord = e => raised.Add("Record " + e.Type);
            onItem = e => raised.Add("Item x" + e.Item?.Count);
            EventSystem.Instance.AddListener(onRecord);
            EventSystem.Instance.AddListener(onItem);
        }

        public override void Dispose()
        {
            EventSystem.Instance.RemoveListener(onRecord);
            EventSystem.Instance.RemoveListener(onItem);
            // The listeners come off before base.Dispose resets the engine and checks the log for
            // exceptions.
            base.Dispose();
        }

        [Fact]
        public void ListenersGetTheEventsOfTheirTypeUntilRemoved()
        {
            EventSystem.Instance.Raise<PlayerRecordEvent>(e => e.Type = PlayerRecordEvent.RecordChangeType.Days);
            EventSystem.Instance.Raise<PlayerInitializedEvent>(e => { });
            EventSystem.Instance.RemoveListener(onRecord);
            // Only the first raise reaches onRecord. No listener here handles
            // PlayerInitializedEvent, and the last raise comes after the removal.
            EventSystem.Instance.Raise<PlayerRecordEvent>(e => e.Type = PlayerRecordEvent.RecordChangeType.Days);

            Assert.Equal(new[] { "Record Days" }, raised);
        }

        [Fact]
        public void PooledEventsCarryNothingOfTheirLastUse()
        {
            foreach (Type type in typeof(PlayerRecordEvent).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(GameEvent)) && !t.IsAbstract))
            {
                var properties = type.GetProperties().Where(p => p.CanWrite).ToArray();
                // fill sets every writable property to a non-default value: enum value 1 for
                // enums, the local player for interface types, and an uninitialized instance for
                // anything else.
                Action<GameEvent> fill = e => Array.ForEach(properties, p => p.SetValue(e, p.PropertyType.IsEnum ? Enum.ToObject(p.PropertyType, 1) : p.PropertyType.IsInterface ? LocalPlayer.Instance : RuntimeHelpers.GetUninitializedObject(p.PropertyType)));
                // check expects each property back at null, zero or the enum's zero value. It
                // passes only if the event handed to the second raise carries nothing from the
                // first.
                Action<GameEvent> check = e => Array.ForEach(properties, p => Assert.True(p.GetValue(e) is null or 0 || p.GetValue(e).Equals(Enum.ToObject(p.PropertyType, 0)), type.Name + "." + p.Name));
                var raise = typeof(EventSystem).GetMethod("Raise").MakeGenericMethod(type);
                // Raise is generic, so it is built for each event type with MakeGenericMethod. The
                // fill and check lambdas are rebound as an Action of that type.
                raise.Invoke(EventSystem.Instance, new object[] { Delegate.CreateDelegate(typeof(Action<>).MakeGenericType(type), fill.Target, fill.Method) });
                raise.Invoke(EventSystem.Instance, new object[] { Delegate.CreateDelegate(typeof(Action<>).MakeGenericType(type), check.Target, check.Method) });
            }
        }

        [Fact]
        public void CreditsAndItemsChangeTheRecordAndRaiseEvents()
        {
            LocalPlayer.Instance.Load();
            ItemSettings bone = UnityEngine.Resources.Load<ItemSettings>("Items/Bone");
            LocalPlayer.Instance.AddCredits(50);
            LocalPlayer.Instance.Record.AddItem(new ItemRecord(bone));
            LocalPlayer.Instance.Record.AddItem(new ItemRecord(bone));

            Assert.Equal(50, LocalPlayer.Instance.Record.Credits);
            Assert.Equal(2, LocalPlayer.Instance.Record.Items.Single().Count);
            // AddCredits raises one Credits record event. Each AddItem raises an item event with
            // count 1, followed by an Inventory record event. The second bone merges into the
            // existing entry, so the record's single item ends with a count of 2.
            Assert.Equal(new[] { "Record Credits", "Item x1", "Record Inventory", "Item x1", "Record Inventory" }, raised);
        }

        [Fact]
        public void SaveAndLoadKeepTheRecordAndTellWhoIsReplaced()
        {
            List<string> players = new List<string>();
            Action<PlayerShutdownEvent> onShutdown = e => players.Add("shutdown " + e.Player.Record.Credits);
            Action<PlayerInitializedEvent> onInitialized = e => players.Add("initialized " + e.Player.Record.Credits);
            EventSystem.Instance.AddListener(onShutdown);
            EventSystem.Instance.AddListener(onInitialized);

            LocalPlayer.Instance.Load();
            LocalPlayer.Instance.AddCredits(30);
            LocalPlayer.Instance.Record.AddItem(new ItemRecord(GameSettings.GetRandomItem()));
            PlayerRecord saved = LocalPlayer.Instance.Record;
            LocalPlayer.Instance.Save();
            Assert.True(File.Exists(Path.Combine(UnityEngine.Application.persistentDataPath, "savegame.json")));
            LocalPlayer.Instance.AddCredits(5);
            LocalPlayer.Instance.Load();
            EventSystem.Instance.RemoveListener(onShutdown);
            EventSystem.Instance.RemoveListener(onInitialized);

            Assert.NotSame(saved, LocalPlayer.Instance.Record);
            Assert.Equal(30, LocalPlayer.Instance.Record.Credits);
            Assert.Same(saved.Items[0].ItemSettings, LocalPlayer.Instance.Record.Items[0].ItemSettings);
            // The first Load announces a fresh record with 0 credits. The second Load shuts down
            // the player holding 35 (30 saved plus 5 unsaved) before announcing the reloaded 30.
            // Only the last three entries are compared.
            Assert.Equal(new[] { "initialized 0", "shutdown 35", "initialized 30" }, players.Skip(players.Count - 3));
        }
    }
}
