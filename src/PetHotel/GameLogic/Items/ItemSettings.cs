/*
 * Read-only asset data for a kind of item: its name key, its small icon and the clips played when
 * it is picked and when it is rewarded.
 */
using UnityEngine;

namespace PetHotel.GameLogic.Items
{
    public sealed class ItemSettings : ScriptableObject
    {
        [SerializeField]
        private string nameKey;

        [SerializeField]
        private Sprite smallIcon;

        [SerializeField]
        private AudioClip pickSound;

        [SerializeField]
        private AudioClip rewardSound;

        public string NameKey => nameKey;

        public Sprite SmallIcon => smallIcon;

        public AudioClip PickSound => pickSound;

        public AudioClip RewardSound => rewardSound;
    }
}
