/*
 * Log message that NotificationsModule collects from the logger; its constructor sets
 * IgnoreVerbosity.
 */
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Languages.Interfaces;

namespace TELDEVIA.Fusion.Notifiers.Messages
{
    public class NotificationMessage : LocalizedLogMessage
    {
        public NotificationMessage(MessageLevel level, LocalString text) : base(level, text)
        {
            IgnoreVerbosity = true;
        }
    }
}
