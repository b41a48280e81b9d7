/*
 * Shared state for window animations: a notifiable flag that is true while an in-animation runs
 * and starts false, plus fixed durations in seconds, of which Fast (0.4) drives the slides.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.App.WindowManager
{
    public class WindowAnimationModel
    {
        public NotifiableValue<bool> IsAnimationPlay;

        public class AnimationSpeed
        {
            public static float Fast { get { return 0.4f; } }
            public static float Slow { get { return 0.7f; } }
            public static float VeryFast { get { return 0.15f; } }
        }

        public WindowAnimationModel()
        {
            IsAnimationPlay = new NotifiableValue<bool>(false);
        }
    }
}
