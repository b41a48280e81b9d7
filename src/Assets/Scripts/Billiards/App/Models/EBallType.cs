/*
 * Ball categories: white, full, black, half, snooker balls, and unknown for anything unclassified.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public enum EBallType
    {
        BALL_TYPE_WHITE,
        BALL_TYPE_FULL,
        BALL_TYPE_BLACK,
        BALL_TYPE_HALF,
        BALL_TYPE_UNKNOWN,
        BALL_TYPE_SNOOKER
    }
}
