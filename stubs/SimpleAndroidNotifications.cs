// Stand-in for Simple Android Notifications (Assets.SimpleAndroidNotifications), a device service:
// written from the game's callers, not the library's code. Nothing reaches a device here; a
// scheduled notification is kept in NotificationManager.Scheduled (readable by tests and tools)
// until CancelAll, and both calls are logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Event }

    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;
        public bool Sound;
        public bool Vibrate;
        public bool Light;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
    }

    public static class NotificationManager
    {
        static readonly List<NotificationParams> scheduled = new List<NotificationParams>();

        /// <summary>The notifications scheduled since the last CancelAll, in order.</summary>
        public static IReadOnlyList<NotificationParams> Scheduled { get { return scheduled; } }

        /// <summary>Schedules the notification (kept in Scheduled) and returns its id.</summary>
        public static int SendCustom(NotificationParams notificationParams)
        {
            scheduled.Add(notificationParams);
            Debug.Log("[Notifications] scheduled #" + notificationParams.Id + " in " + notificationParams.Delay
                + ": " + notificationParams.Title + " / " + notificationParams.Message);
            return notificationParams.Id;
        }

        public static void CancelAll()
        {
            scheduled.Clear();
            Debug.Log("[Notifications] cancelled all");
        }
    }
}
