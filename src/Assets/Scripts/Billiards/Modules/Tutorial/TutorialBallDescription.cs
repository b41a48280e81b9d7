/*
 * Formats one ball as id:x:y with invariant culture and round-trip doubles, so the parse in
 * SetupTable recovers exact values. For example, 2, 0.5 and -1.25 give 2:0.5:-1.25.
 */
using System.Globalization;

namespace Assets.Scripts.Billiards.Modules.Tutorial
{
    public class TutorialBallDescription
    {
        private readonly int id;
        private readonly double x;
        private readonly double y;

        public TutorialBallDescription(int id, double x, double y)
        {
            this.id = id;
            this.x = x;
            this.y = y;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1:R}:{2:R}", id, x, y);
        }
    }
}
