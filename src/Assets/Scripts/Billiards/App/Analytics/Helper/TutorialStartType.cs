/*
 * Analytics reason a tutorial began, either first session or manual start.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum TutorialStartType
    {
        First_Session,
        Manual,
        NotStartedYet
    }
}
