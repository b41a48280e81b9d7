/*
 * Describes one achievement: its id, the game types it applies to, and its progress thresholds per
 * level. It builds localisation keys from the id and the level, and decides completion from a
 * progress value.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.App.Models
{
public class AchievementConfigData {
    public int Id;
    public string RawName;
    public List<GameTypes> gameTypes;
    public List<int> levels;
    public bool showInProfile;

    public string GetTitleIds(int level) {
        // Example: Id 7 and level 2 give IDS_ACHIEVEMENT_7_2_TITLE.
        return "IDS_ACHIEVEMENT_" + Id + "_" + level + "_TITLE";
    }

    public string GetDescriptionIds(int level) {
        return "IDS_ACHIEVEMENT_" + Id + "_" + level + "_DESC";
    }

    public bool IsCompleted(int progress, int level)
    {
        bool result = false;
        // With no levels, any positive progress counts as completed.
        if (levels.Count == 0) {
            if (progress > 0) {
                result = true;
            }
        }
        else if (progress >= levels[level])
        {
            result = true;
        }
        return result;
    }
}
}
