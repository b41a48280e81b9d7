/*
 * Level maths over a list of cumulative XP thresholds, assumed to be ascending. With required =
 * [0, 100, 250], 120 XP is level 2, level 2 spans 150 XP, and 120 XP is 20 into it. The last level
 * reports its own threshold, 250, as its span.
 */
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Billiards.App.Helpers
{
    static class LevelHelper
    {
        public static int CalculateLevel(this int xp, List<int> required)
        {
            int i = 0;
            while (i < required.Count && required[i] <= xp)
                i++;
            return i;
        }

        public static int CalculateLevelXPDifference(this int level, List<int> required)
        {
            if (level < required.Count)
                return required[level] - required[level - 1];
            else
                return required[level - 1];
        }

        /// <summary>
        /// level must be at least 1, since required[level - 1] is read.
        /// </summary>
        public static int CalculateXPForLevel(this int xp, int level, List<int> required)
        {
            return xp - required[level - 1];
        }
    }
}
