using UnityEngine;

namespace PetHotel.GameLogic.Items
{
    /// <summary>
    /// An item the animals drop: its name, icon and sounds.
    /// </summary>
    public sealed class ItemSettings : ScriptableObject
    {
        /*****************************************************************************/
        // Members
        /*****************************************************************************/

        [SerializeField]
        private string nameKey;

        [SerializeField]
        private Sprite smallIcon;

        [SerializeField]
        private AudioClip pickSound;

        [SerializeField]
        private AudioClip rewardSound;

        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public string NameKey => nameKey;

        public Sprite SmallIcon => smallIcon;

        public AudioClip PickSound => pickSound;

        public AudioClip RewardSound => rewardSound;
    }
}
