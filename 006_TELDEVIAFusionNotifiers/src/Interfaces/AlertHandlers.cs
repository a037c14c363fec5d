/*
 * Delegate signatures for notifier events: ErrorsAndWarningsModule uses the two warning handlers,
 * NotificationsModule the notification handler and AlertsModule AlertHandler; the int is a list
 * position.
 */
using TELDEVIA.Fusion.Notifiers.Messages;

namespace TELDEVIA.Fusion.Notifiers.Interfaces
{
    public delegate void AlarmWarningMessageHandler(AlarmWarningMessage notification);
    public delegate void AlertNotificationMessageHandler(NotificationMessage notification);
    public delegate void WarningErrorMessageHandler(WarningOrErrorMessage alert);
    public delegate void WarningErrorMessageIntHandler(int position, WarningOrErrorMessage alert);
    public delegate void AlertHandler(Alert alert);
}
