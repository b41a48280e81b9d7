/*
 * Holds the list of achievement configurations and answers whether one applies to a game type.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.App.Models
{
public class AchievementsConfigModel {
    public List<AchievementConfigData> achievements = new List<AchievementConfigData>();
    public List<int> achievementsIndexes = new List<int>();

    public bool AchievementIsActiveForGame(int achievementId, GameTypes gameType) {
        // The id is used as a list position, so this gives the right entry only when each
        // achievement sits at the index equal to its Id.
        return achievements[achievementId].gameTypes.Contains(gameType);
    }
}
}
