/*
 * Warning or error that ErrorsAndWarningsModule picks up from the log. The three constructors add,
 * in turn, a clear condition and dialog settings; each sets IgnoreVerbosity.
 */
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Languages.Interfaces;
using TELDEVIA.Fusion.Notifiers.Interfaces;

namespace TELDEVIA.Fusion.Notifiers.Messages
{
    public class WarningOrErrorMessage : LocalizedLogMessage
    {
        /// <summary>
        /// The module's keep-critical rules test Severity, not this flag.
        /// </summary>
        public bool IsCritical { get; set; }
        /// <summary>
        /// Polled on every DoFastWork pass while the entry is pending; null means the entry leaves
        /// only by explicit clearing or list overflow.
        /// </summary>
        public IClearCondition ClearCondition;
        public WarningDialogArgs DialogArgs;

        public WarningOrErrorMessage(MessageLevel level, LocalString text, bool isCritical = false) : base(level, text)
        {
            IsCritical = isCritical;
            IgnoreVerbosity = true;
        }

        public WarningOrErrorMessage(MessageLevel level, LocalString text, IClearCondition clearCondition, bool isCritical = false) : base(level, text)
        {
            IsCritical = isCritical;
            ClearCondition = clearCondition;
            IgnoreVerbosity = true;
        }

        public WarningOrErrorMessage(MessageLevel level, LocalString text, IClearCondition clearCondition, WarningDialogArgs args, bool isCritical = false) : base(level, text)
        {
            IsCritical     = isCritical;
            ClearCondition = clearCondition;
            DialogArgs     = args;
            IgnoreVerbosity = true;
        }
     }
}
