/*
 * Schedules local notifications on the device: once at a trigger time, repeating every given
 * number of seconds, or repeating a set number of times. It can also send one at once or cancel
 * all of them. Title and text are passed as titleIds and textIds, and IsInitialized reports
 * whether the service is initialized.
 */
using System;

namespace Assets.Scripts.Billiards.Modules.DeviceNotifications.LocalNotifications
{
	public interface ILocalNotificationService
	{
		bool IsInitialized
		{
			get;
		}

		void Initialize();

		void ScheduleNotification(string notificationId, DateTime triggerTime, string titleIds, string textIds);

		void ScheduleNotificationRepeating(string notificationId, DateTime triggerTime, int intervalInSeconds, string titleIds, string textIds);

		void ScheduleNotificationRepeatingNTimes(string notificationIdBase, DateTime triggerTime, int intervalInSeconds, int times, string titleIds, string textIds);

		void SendNotification(string notificationId, string titleIds, string textIds);

		void CancelAllNotifications();
	}
}
