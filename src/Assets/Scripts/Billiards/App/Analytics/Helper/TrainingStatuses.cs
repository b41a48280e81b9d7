/*
 * Analytics phases of a training session: start, ongoing and end.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum TrainingStatuses
    {
        Start,
        Ongoing,
        End
    }
}
