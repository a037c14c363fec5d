/*
 * Log message keeping the LocalString beside the string LogMessage gets from text.ToString() at
 * construction; text must not be null.
 */
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Languages.Interfaces;

namespace TELDEVIA.Fusion.Notifiers.Messages
{
    public class LocalizedLogMessage : LogMessage
    {
        public LocalString LocalizedText { get; set; }

        public LocalizedLogMessage(MessageLevel level, LocalString text) : base(level, text.ToString())
        {
            LocalizedText = text;
        }
    }
}
