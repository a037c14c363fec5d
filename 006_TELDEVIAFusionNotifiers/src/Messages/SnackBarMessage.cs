/*
 * Log message that also carries what a snack bar shows: the text, an optional action label with
 * its callback, and a display time. The four constructors differ only in which of these are
 * supplied; each wraps the raw message string in a new LocalString for DisplayText, passes the
 * same string to the log base and sets IgnoreVerbosity.
 */
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Logging;
using System;
using TELDEVIA.Fusion.Notifiers.Interfaces;
using TELDEVIA.Fusion.Languages.Interfaces;

namespace TELDEVIA.Fusion.Notifiers.Messages
{
    public class SnackBarMessage : LogMessage, ISnackBarRoutable
    {
        public LocalString ActionText { get; set; }
        public LocalString DisplayText { get; set; }
        public VoidHandler ActionHandler { get; set; }
        /// <summary>
        /// Five seconds unless a constructor taking displayTime overrides it.
        /// </summary>
        public TimeSpan    DisplayTime { get; set; } = new TimeSpan(0, 0, 5);

        public SnackBarMessage(MessageLevel level, string message) : base(level, message)
        {
            DisplayText = new LocalString(message);
            // With no action, ActionText and ActionHandler stay null, so there is nothing for a
            // button to show or call.
            ActionText = null;
            ActionHandler = null;
            IgnoreVerbosity = true;
        }

        public SnackBarMessage(MessageLevel level, string message, TimeSpan displayTime) : base(level, message)
        {
            DisplayText = new LocalString(message);
            ActionText = null;
            ActionHandler = null;
            DisplayTime = displayTime;
            IgnoreVerbosity = true;
        }

        public SnackBarMessage(MessageLevel level, string message, LocalString actionText, VoidHandler actionHandler) : base(level, message)
        {
            DisplayText = new LocalString(message);
            ActionText = actionText;
            ActionHandler = actionHandler;
            IgnoreVerbosity = true;
        }

        public SnackBarMessage(MessageLevel level, string message, LocalString actionText, VoidHandler actionHandler, TimeSpan displayTime) : base(level, message)
        {
            DisplayText = new LocalString(message);
            ActionText = actionText;
            ActionHandler = actionHandler;
            DisplayTime = displayTime;
            IgnoreVerbosity = true;
        }
    }
}
