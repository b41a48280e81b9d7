/*
 * Analytics tutorial phases: started, in progress, ended and cancelled.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum TutorialStatus
    {
        Started,
        Progress,
        Ended,
        Cancelled
    }
}
