/*
 * Holds how long a tooltip stays up: 5 seconds before ButtonTooltipController starts hiding it.
 */
namespace Assets.Scripts.Billiards.App.Tooltip
{
    public class TooltipAnimationSpeed
    {
        public static float ShowDurationNormal
        {
            get
            {
                return 5f;
            }
        }
    }
}
