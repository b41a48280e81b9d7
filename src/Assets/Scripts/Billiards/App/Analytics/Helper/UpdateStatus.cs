/*
 * Analytics steps of the app update prompt, from display to the update's result.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum UpdateStatus
    {
        Notification_Displayed,
        Discard_notification,
        Update_Click,
        Update_Successful,
        Update_Unsuccessful
    }
}
