/*
 * Analytics login outcomes, from the attempt through failure, cancellation and success to logout.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum LoginStatuses
    {
        Attempt,
        Failed,
        Canceled,
        Success,
        Logout
    }
}
