/*
 * A settings asset, loaded lazily from Resources/GameSettings, that holds the item pool and the
 * satisfaction icons.
 */
using PetHotel.GameLogic.Items;
using UnityEngine;

namespace PetHotel.GameLogic
{
    public sealed class GameSettings : ScriptableObject
    {
        public const int MaxSatisfaction = 100;

        private static GameSettings instance;

        [SerializeField]
        private ItemSettings[] items;

        /// <summary>
        /// From the least to the most satisfied, each for an equal share of the satisfaction.
        /// </summary>
        [SerializeField]
        private Sprite[] satisfactionIcons;

        public static GameSettings Instance
        {
            get
            {
                // A missing asset leaves instance null, so each access tries loading again.
                if (!instance)
                {
                    instance = Resources.Load<GameSettings>("GameSettings");
                }
                return instance;
            }
        }

        public static ItemSettings GetRandomItem()
        {
            // Range excludes the maximum, so every item can be chosen; an empty array throws.
            return Instance.items[Random.Range(0, Instance.items.Length)];
        }

        public static Sprite GetSatisfactionIcon(int satisfaction)
        {
            Sprite[] icons = Instance.satisfactionIcons;
            // Dividing by 101 keeps 100 below the icon count, e.g. with 5 icons, 100 gives 4 and
            // 20 gives 0. The clamp catches values outside 0 to 100, and an empty icon array
            // throws.
            int index = satisfaction * icons.Length / (MaxSatisfaction + 1);
            return icons[Mathf.Clamp(index, 0, icons.Length - 1)];
        }
    }
}
