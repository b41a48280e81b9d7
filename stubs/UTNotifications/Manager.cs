// Stands in for the UTNotifications plugin's local notification Manager: keeps what is scheduled, posted and cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UTNotifications
{
    public class Manager
    {
        public class Notification
        {
            public DateTime TriggerTime;
            public int IntervalSeconds;
            public string Title, Text, Profile;
            public int Id;
            public IDictionary<string, string> UserData;
        }

        private static Manager instance;

        static Manager()
        {
            FrameLoop.OnReset += () => instance = null;
        }

        public static Manager Instance
        {
            get { return instance ?? (instance = new Manager()); }
        }

        public event Action<ReceivedNotification> OnNotificationClicked;

        public bool Initialized { get; private set; }
        public readonly List<Notification> Scheduled = new List<Notification>();
        public readonly List<Notification> Posted = new List<Notification>();
        public readonly List<Notification> Cancelled = new List<Notification>();

        /// <summary>
        /// This stub always sets Initialized and returns true, whatever the argument; the plugin's
        /// Initialize can return false when it cannot initialize.
        /// </summary>
        public bool Initialize(bool willHandleReceivedNotifications)
        {
            Initialized = true;
            return true;
        }

        public void ScheduleNotification(DateTime triggerDateTime, string title, string text, int id, IDictionary<string, string> userData, string notificationProfile)
        {
            ScheduleNotificationRepeating(triggerDateTime, 0, title, text, id, userData, notificationProfile);
        }

        public void ScheduleNotificationRepeating(DateTime firstTriggerDateTime, int intervalSeconds, string title, string text, int id, IDictionary<string, string> userData, string notificationProfile)
        {
            Scheduled.RemoveAll(n => n.Id == id);
            Scheduled.Add(new Notification { TriggerTime = firstTriggerDateTime, IntervalSeconds = intervalSeconds, Title = title, Text = text, Id = id, UserData = userData, Profile = notificationProfile });
        }

        public void PostLocalNotification(string title, string text, int id, IDictionary<string, string> userData, string notificationProfile)
        {
            Posted.Add(new Notification { TriggerTime = DateTime.Now, Title = title, Text = text, Id = id, UserData = userData, Profile = notificationProfile });
        }

        public void CancelAllNotifications()
        {
            Cancelled.AddRange(Scheduled);
            Scheduled.Clear();
        }

        /// <summary>
        /// Click is a hook of this stub only: it raises OnNotificationClicked at once with the
        /// notification's user data, where the plugin raises it when a user taps a notification.
        /// </summary>
        public void Click(Notification notification)
        {
            if (OnNotificationClicked != null)
                OnNotificationClicked(new ReceivedNotification(notification.UserData));
        }
    }

    public class ReceivedNotification
    {
        public readonly IDictionary<string, string> userData;

        public ReceivedNotification(IDictionary<string, string> userData)
        {
            this.userData = userData;
        }
    }
}
