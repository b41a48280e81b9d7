/*
 * Joins the ball count and each ball's id:x:y text with semicolons. For example, a count of 3 with
 * one ball gives 3;2:0.5:-1.25, the format SetupTable parses.
 */
using System.Linq;

namespace Assets.Scripts.Billiards.Modules.Tutorial
{
    public class TutorialTableDescription
    {
        private readonly int ballCount;
        private readonly TutorialBallDescription[] balls;

        public TutorialTableDescription(int ballCount, params TutorialBallDescription[] balls)
        {
            this.ballCount = ballCount;
            this.balls = balls;
        }

        public override string ToString()
        {
            return string.Join(";", new[] { ballCount.ToString() }.Concat(balls.Select(b => b.ToString())));
        }
    }
}
