using Assets.Scripts.Billiards.Modules.DeviceNotifications;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class AppOpenedFromNotificationSignal : Signal<NotificationData>
    {
        public AppOpenedFromNotificationSignal() : base() { }
        /* event for native iOS and Android platforms */
        /* dispatched, when user tap on notification and app launched */
    }
}
