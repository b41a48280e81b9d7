/*
 * Analytics tournament milestones, from signing in or out to elimination or a win.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum TournamentProgress
    {
        Signed_In,
        Signed_Out,
        Started,
        Eliminated,
        Won
    }
}
