namespace PetHotel.GameLogic.Items
{
    /// <summary>
    /// A stack of one item in the inventory.
    /// </summary>
    public sealed class ItemRecord : AbstractRecord
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public ItemRecord(ItemSettings itemSettings)
        {
            ItemSettings = itemSettings;
            Count = 1;
        }

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public ItemSettings ItemSettings { get; private set; }

        public int Count { get; set; }

        public string GetLocalizedName()
        {
            return Localizer.Get(ItemSettings.NameKey);
        }
    }
}
