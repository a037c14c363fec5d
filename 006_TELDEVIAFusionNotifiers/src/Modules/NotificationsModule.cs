/*
 * Keeps a bounded oldest-first list of NotificationMessage items taken from the logger, trimming
 * from the front when it grows past MaxNumberOfNotifications. Every change raises
 * PendingNotificationsEvent with the new count; additions also raise NewNotificationEvent and
 * trims raise NotificationRemovedEvent. All list access in this class locks PendingNotifications
 * itself.
 */
using System;
using System.Collections.Generic;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Notifiers.Interfaces;
using TELDEVIA.Fusion.Notifiers.Messages;
using TELDEVIA.Fusion.Notifiers.Properties;

namespace TELDEVIA.Fusion.Notifiers.Modules
{
    public class NotificationsModule : IApplicationModel
    {
        public int MaxNumberOfNotifications { get; set; } = 20;

        // all pending notifications that are currently in display list
        protected List<LocalizedLogMessage> PendingNotifications { get; set; } = new List<LocalizedLogMessage>();

        public string ModuleName => Name;
        public const string Name = "Notifications";

        public List<string> GetDependencies()
        {
            return new List<string>();
        }
        public void InitializeModule()
        {
            Logger.LogUpdateEvent += LogUpdateEvent;
        }
        public void SystemStartup()
        {
        }
        public void Terminate()
        {
        }

        private void LogUpdateEvent(LogMessage message)
        {
            if (!(message is NotificationMessage notification))
                return;

            lock (PendingNotifications)
            {
                PendingNotifications.Add(notification);

                // Example with the default 20: the 21st notification pushes out index 0, the
                // oldest, raising NotificationRemovedEvent inside the lock. At 0 the new one is
                // removed at once, yet NewNotificationEvent still fires for it below.
                while (PendingNotifications.Count > MaxNumberOfNotifications)
                {
                    OnAlertOrNotificationRemoved(PendingNotifications[0] as NotificationMessage);
                    PendingNotifications.RemoveAt(0);
                }
            }

            // These fire after the lock is released.
            OnNewAlertOrNotification(notification);
            OnPendingNotifications();
        }

        /// <summary>
        /// Neither clear method raises NotificationRemovedEvent; listeners see only the new count.
        /// </summary>
        public void ClearPendingNotifications()
        {
            lock (PendingNotifications)
            {
                PendingNotifications.Clear();
            }
            OnPendingNotifications();
        }
        public void ClearNotification(LocalizedLogMessage message)
        {
            lock (PendingNotifications)
            {
                PendingNotifications.Remove(message);
            }
            OnPendingNotifications();
        }

        public event IntHandler PendingNotificationsEvent;
        protected virtual void OnPendingNotifications()
        {
            // The handler runs while the lock is held, so the count it receives cannot change
            // under it.
            lock (PendingNotifications)
            {
                PendingNotificationsEvent?.Invoke(PendingNotifications.Count);
            }
        }
        public event AlertNotificationMessageHandler NewNotificationEvent;
        protected virtual void OnNewAlertOrNotification(NotificationMessage notification)
        {
            NewNotificationEvent?.Invoke(notification);
        }
        public event AlertNotificationMessageHandler NotificationRemovedEvent;
        protected virtual void OnAlertOrNotificationRemoved(NotificationMessage notification)
        {
            NotificationRemovedEvent?.Invoke(notification);
        }
    }
}
