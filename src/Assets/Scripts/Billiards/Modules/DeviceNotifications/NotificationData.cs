/*
 * Read-only pair built when a notification is clicked: the string notification id and the
 * vocabulary key stored with it.
 */
namespace Assets.Scripts.Billiards.Modules.DeviceNotifications
{
    public class NotificationData
    {
        public readonly string NotificationId;
        public readonly string Ids;

        public NotificationData(string notificationId, string ids)
        {
            NotificationId = notificationId;
            Ids = ids;
        }
    }
}
