/*
 * Signal that carries a notification type, an int and a bool.
 */
using Assets.Scripts.Billiards.Modules.Table.Notifications;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Table.Signals
{
    public class NotificationSignal : Signal<NotificationTypes, int, bool> {}
}
