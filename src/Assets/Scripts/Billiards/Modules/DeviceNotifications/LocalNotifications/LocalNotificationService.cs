/*
 * Wraps the UTNotifications Manager singleton to post, schedule and cancel local notifications.
 * Titles and texts are resolved from vocabulary keys. Each string notification id maps to a small
 * integer, its position in an in-memory list, which is what the Manager receives. The string id
 * and the title key are stored in the notification's userData. When a notification is clicked,
 * they are read back and dispatched as NotificationData through AppOpenedFromNotificationSignal.
 * Initialize subscribes the click handler each time it runs.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Billiards.Modules.DeviceNotifications;
using UTNotifications;
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.Signals;

namespace Assets.Scripts.Billiards.Modules.DeviceNotifications.LocalNotifications
{

    public class LocalNotificationService : ILocalNotificationService
    {
        [Inject] public AppOpenedFromNotificationSignal AppOpenedFromNotificationSignal { get; set; }
        [Inject] public IVocabularyService VocabularyService { get; set; }

        /// <summary>
        /// The same two keys are written by CreateUserData and read back in OnNotificationClicked,
        /// so both places must agree.
        /// </summary>
        private const string NOTIFICATION_ID_FIELD = "notification_id";
        private const string IDS_FIELD = "ids";

        /// <summary>
        /// A string's index here is its integer id. Entries are never removed, so a string keeps
        /// its number while this instance lives. A new instance numbers again from 0.
        /// </summary>
        private List<string> notificationIds = new List<string>();

        private string DEFAULT_PUSH_PROFILE = "default_push_snooker";

        public LocalNotificationService()
        {
            IsInitialized = false;
        }

        #region ILocalNotificationService Impl

        private Manager NotificationManager
        {
            get { return Manager.Instance; }
        }

        public bool IsInitialized { get; private set; }

        public void Initialize()
        {
            IsInitialized = true;
            NotificationManager.OnNotificationClicked += OnNotificationClicked;
            NotificationManager.Initialize(true);
        }

        public void ScheduleNotification(string notificationId, DateTime triggerTime, string titleIds, string textIds)
        {
            int internalNotificationId = SetAndGetInternalNotificationId(notificationId);
            // The title key, not the text key, is what the click handler later reports as Ids.
            Dictionary<string, string> userData = CreateUserData(notificationId, titleIds);
            NotificationManager.ScheduleNotification(
                triggerTime,
                VocabularyService.GetIDS(titleIds),
                VocabularyService.GetIDS(textIds),
                internalNotificationId,
                userData,
                DEFAULT_PUSH_PROFILE);
        }

        public void ScheduleNotificationRepeating(string notificationId, DateTime triggerTime, int intervalInSeconds, string titleIds, string textIds)
        {
            int internalNotificationId = SetAndGetInternalNotificationId(notificationId);
            Dictionary<string, string> userData = CreateUserData(notificationId, titleIds);
            NotificationManager.ScheduleNotificationRepeating(
                triggerTime,
                intervalInSeconds,
                VocabularyService.GetIDS(titleIds),
                VocabularyService.GetIDS(textIds),
                internalNotificationId,
                userData,
                DEFAULT_PUSH_PROFILE);
        }

        /// <summary>
        /// Schedules `times` separate one-shot notifications with ids base_0 to base_{times-1}. For
        /// example, a trigger of 10:00, an interval of 3600 and times 3 give 10:00, 11:00 and
        /// 12:00. A times of zero or less schedules none.
        /// </summary>
        public void ScheduleNotificationRepeatingNTimes(string notificationIdBase, DateTime triggerTime, int intervalInSeconds, int times, string titleIds, string textIds)
        {
            for(int i = 0; i < times; i++)
            {
                DateTime itemTime = triggerTime.AddSeconds(i*intervalInSeconds);
                ScheduleNotification(notificationIdBase + "_" + i, itemTime, titleIds, textIds);
            }
        }

        public void SendNotification(string notificationId, string titleIds, string textIds)
        {
            int internalNotificationId = SetAndGetInternalNotificationId(notificationId);
            Dictionary<string, string> userData = CreateUserData(notificationId, titleIds);
            NotificationManager.PostLocalNotification(
                VocabularyService.GetIDS(titleIds),
                VocabularyService.GetIDS(textIds),
                internalNotificationId,
                userData,
                DEFAULT_PUSH_PROFILE);
        }

        /// <summary>
        /// The id list is not cleared here, so later schedules continue the existing numbering.
        /// </summary>
        public void CancelAllNotifications()
        {
            NotificationManager.CancelAllNotifications();
        }

        private Dictionary<string, string> CreateUserData(string notificationId, string ids)
        {
            Dictionary<string, string> userData = new Dictionary<string, string>();
            userData.Add(NOTIFICATION_ID_FIELD, notificationId);
            userData.Add(IDS_FIELD, ids);
            return userData;
        }

        /// <summary>
        /// Linear lookup with append on miss. For example, "a" gives 0, then "b" gives 1, then "a"
        /// again gives 0.
        /// </summary>
        private int SetAndGetInternalNotificationId(string notificationId)
        {
            int id = notificationIds.IndexOf(notificationId);
            if(id < 0) //not found
            {
                notificationIds.Add(notificationId);
                return notificationIds.Count - 1;
            }
            return id;
        }

        #region Notification events

        private void OnNotificationClicked(UTNotifications.ReceivedNotification notification)
        {
            // Expects both userData entries that CreateUserData writes.
            NotificationData data = new NotificationData(notification.userData[NOTIFICATION_ID_FIELD], notification.userData[IDS_FIELD]);
            AppOpenedFromNotificationSignal.Dispatch(data);
        }

        #endregion

        #endregion
    }
}
