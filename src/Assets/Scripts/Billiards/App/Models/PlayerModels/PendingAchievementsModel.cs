/*
 * Queues achievements per game type until they are shown. Add appends to that type's list,
 * creating it on first use. GetPendingAchievements returns the list, optionally removing that game
 * type's entry.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.Modules.Achievements;

namespace Assets.Scripts.Billiards.App.Models.PlayerModels
{
    public class PendingAchievementsModel
    {
        private readonly Dictionary<GameTypes, List<AchievementModel>> pending = new Dictionary<GameTypes, List<AchievementModel>>();

        public void Add(GameTypes gameType, AchievementModel achievement)
        {
            if (!pending.ContainsKey(gameType))
            {
                pending[gameType] = new List<AchievementModel>();
            }
            pending[gameType].Add(achievement);
        }

        public List<AchievementModel> GetPendingAchievements(GameTypes gameType, bool remove)
        {
            List<AchievementModel> achievements;
            if (!pending.TryGetValue(gameType, out achievements))
            {
                // An unknown game type gives an empty list, never null.
                return new List<AchievementModel>();
            }
            if (remove)
            {
                Remove(gameType);
            }
            // The copy is made after the entry is removed, and it still holds the items because
            // the local reference keeps the list; callers can change the copy without touching the
            // queue.
            return new List<AchievementModel>(achievements);
        }

        public void Remove(GameTypes gameType)
        {
            pending.Remove(gameType);
        }
    }
}
