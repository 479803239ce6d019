/*
 * An owned stack of one kind of item, starting at a count of one, whose name is looked up through
 * Localizer.
 */
namespace PetHotel.GameLogic.Items
{
    public sealed class ItemRecord : AbstractRecord
    {
        public ItemRecord(ItemSettings itemSettings)
        {
            ItemSettings = itemSettings;
            Count = 1;
        }

        public ItemSettings ItemSettings { get; private set; }

        public int Count { get; set; }

        public string GetLocalizedName()
        {
            return Localizer.Get(ItemSettings.NameKey);
        }
    }
}
