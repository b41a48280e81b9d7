/*
 * Analytics matchmaking stages: start, then success, abort or cancellation.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum MatchingProgress
    {
        Started,
        Success,
        Aborted,
        Cancelled
    }
}
