/*
 * Adds nothing to LocalizedLogMessage; only its type tells it apart, as
 * AlarmWarningMessageHandler's parameter.
 */
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Languages.Interfaces;

namespace TELDEVIA.Fusion.Notifiers.Messages
{
    public class AlarmWarningMessage : LocalizedLogMessage
    {
        public AlarmWarningMessage(MessageLevel level, LocalString text) : base(level, text)
        {
        }
    }
}
