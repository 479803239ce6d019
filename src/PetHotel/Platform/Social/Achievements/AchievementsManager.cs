/*
 * Reports achievements to the platform's Social API. An Achievement counts as reached once the
 * player's credits and item count both meet its thresholds. CheckAllAchievements goes through the
 * list loaded from the Resources asset "Achievements". Report either queues an id while the user
 * is signed out or reports it at full progress and remembers it. Queued ids are sent only when
 * CheckPendingAchievements is called. OnAuthenticated fires after a successful sign-in through
 * Initialize.
 */
using System;
using System.Collections.Generic;
using PetHotel.GameLogic.Player;
using UnityEngine;

namespace PetHotel.Platform.Social.Achievements
{
    [Serializable]
    public sealed class Achievement
    {
        public string id;
        public int credits;
        public int items;

        /// <summary>
        /// A null record never counts. Example: thresholds of 100 credits and 2 items with a record
        /// of 150 credits and 1 item give false.
        /// </summary>
        public bool IsReachedBy(PlayerRecord record) => record && record.Credits >= credits && record.Items.Count >= items;
    }

    public sealed class AchievementSettings : ScriptableObject
    {
        [SerializeField]
        private List<Achievement> achievements;

        public List<Achievement> Achievements => achievements;
    }

    /// <summary>
    /// Signs in to the platform's game service and reports the achievements the player has
    /// reached; reached while signed out, they wait as pending.
    /// </summary>
    public sealed class AchievementsManager
    {
        private static readonly AchievementsManager instance = new AchievementsManager();

        /// <summary>
        /// Ids reached while signed out, each at most once, because Report checks before adding.
        /// </summary>
        private readonly List<string> pending = new List<string>();

        /// <summary>
        /// Ids sent in this run. They are held in memory only.
        /// </summary>
        private readonly HashSet<string> reported = new HashSet<string>();

        public static event Action OnAuthenticated;

        public static AchievementsManager Instance => instance;

        public bool IsAuthenticated => UnityEngine.Social.localUser.authenticated;

        public void Initialize(Action<bool> onResult)
        {
            UnityEngine.Social.localUser.Authenticate(success =>
            {
                if (success && OnAuthenticated != null)
                {
                    OnAuthenticated();
                }
                if (onResult != null)
                {
                    onResult(success);
                }
            });
        }

        public void CheckPendingAchievements()
        {
            // A copy is used because Report puts ids back into pending if the user is still signed
            // out. Walking pending itself while it grows would throw.
            List<string> ids = new List<string>(pending);
            pending.Clear();
            ids.ForEach(Report);
        }

        /// <summary>
        /// Reports each achievement the player has reached; with reportAgain also those already
        /// reported.
        /// </summary>
        public void CheckAllAchievements(bool reportAgain)
        {
            foreach (Achievement achievement in Resources.Load<AchievementSettings>("Achievements").Achievements)
            {
                // With reportAgain false, ids sent before are skipped. Ids that are only pending
                // are not in reported, so they are sent again or stay queued.
                if (achievement.IsReachedBy(LocalPlayer.Instance.Record) && (reportAgain || !reported.Contains(achievement.id)))
                {
                    Report(achievement.id);
                }
            }
        }

        /// <summary>
        /// Opens the platform's achievements overlay; signed out, it signs in first when asked to.
        /// </summary>
        public void ShowDefaultAchievementsOverlay(bool signInFirst)
        {
            if (IsAuthenticated)
            {
                UnityEngine.Social.ShowAchievementsUI();
            }
            else if (signInFirst)
            {
                // The retry passes false, so a failed sign-in ends here instead of looping. A
                // success opens the overlay.
                Initialize(success => ShowDefaultAchievementsOverlay(false));
            }
        }

        private void Report(string id)
        {
            if (!IsAuthenticated)
            {
                if (!pending.Contains(id))
                {
                    pending.Add(id);
                }
                return;
            }

            // Marked as sent before the platform answers. The null callback means the outcome is
            // never checked.
            reported.Add(id);
            UnityEngine.Social.ReportProgress(id, 100.0, null);
        }
    }
}
