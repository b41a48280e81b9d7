/*
 * Holds a notification type, a side that starts at -1 and a white-in-hand flag.
 */
using Assets.Scripts.Billiards.Modules.Table.Notifications;

namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class FirstNotificationModel
    {
        public NotificationTypes Notification { get; set; }

        public int Side { get; set; } = -1;

        public bool WhiteInHand { get; set; }
    }
}
