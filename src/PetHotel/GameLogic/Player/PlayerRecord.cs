using System.Collections.Generic;
using PetHotel.Events.Player;
using PetHotel.Events.Player.Inventory;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Tutorial;

namespace PetHotel.GameLogic.Player
{
    public sealed class PlayerRecord : AbstractRecord
    {
        public int Credits { get; set; }

        public List<ItemRecord> Items { get; private set; } = new List<ItemRecord>();

        public TutorialRecord Tutorial { get; private set; } = new TutorialRecord();

        /// <summary>
        /// Adds the item to the inventory, on the stack of the same item when there is one.
        /// </summary>
        public void AddItem(ItemRecord item)
        {
            ItemRecord stack = Items.Find(i => i.ItemSettings == item.ItemSettings);
            if (stack)
            {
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
