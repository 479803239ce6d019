/*
 * The player's saved state: credits, inventory, tutorial, buildings and quests. AddItem merges an
 * item into any stack of the same kind, then raises an inventory event followed by a record event.
 */
using System.Collections.Generic;
using PetHotel.Events.Player;
using PetHotel.Events.Player.Inventory;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Quests.Records;
using PetHotel.GameLogic.Tutorial;
using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.GameLogic.Player
{
    public sealed class PlayerRecord : AbstractRecord
    {
        public int Credits { get; set; }

        public List<ItemRecord> Items { get; private set; } = new List<ItemRecord>();

        public TutorialRecord Tutorial { get; private set; } = new TutorialRecord();

        public List<BuildingRecord> Buildings { get; private set; } = new List<BuildingRecord>();

        public List<QuestRecord> Quests { get; private set; } = new List<QuestRecord>();

        public void AddItem(ItemRecord item)
        {
            // Stacks match on the same ItemSettings asset.
            ItemRecord stack = Items.Find(i => i.ItemSettings == item.ItemSettings);
            if (stack)
            {
                // The incoming record is merged and not stored, e.g. adding 3 to a stack of 2
                // leaves one stack of 5.
                stack.Count += item.Count;
            }
            else
            {
                Items.Add(item);
            }

            EventSystem.Instance.Raise<ItemAddedEvent>(e =>
            {
                e.Player = LocalPlayer.Instance;
                e.Type = PlayerRecordEvent.RecordChangeType.Inventory;
                // Listeners get the incoming item with its own count, not the merged stack.
                e.Item = item;
            });
            EventSystem.Instance.Raise<PlayerRecordEvent>(e =>
            {
                e.Player = LocalPlayer.Instance;
                e.Type = PlayerRecordEvent.RecordChangeType.Inventory;
            });
        }
    }
}
