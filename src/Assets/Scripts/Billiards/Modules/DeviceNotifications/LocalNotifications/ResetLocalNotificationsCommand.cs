/*
 * Cancels every local notification through the service, first initializing it if it has not been,
 * so the cancel goes through an initialized manager.
 */
using strange.extensions.command.impl;

namespace Assets.Scripts.Billiards.Modules.DeviceNotifications.LocalNotifications
{
    public class ResetLocalNotificationsCommand : Command
    {
        [Inject]
        public ILocalNotificationService localNotificationService { get; set; }

        public override void Execute()
        {
            if(!localNotificationService.IsInitialized)
                localNotificationService.Initialize();
            
            localNotificationService.CancelAllNotifications();
        }
    }
}
