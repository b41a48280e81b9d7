/*
 * Plain data object holding an achievement's integer id and level.
 */
namespace Assets.Scripts.Billiards.Modules.Achievements
{
    public class AchievementModel
    {
        public int Id { get; set; }

        public int Level { get; set; }
    }
}
