/*
 * Keeps a newest-first list of pending warnings and errors taken from the logger. Code outside
 * DoFastWork touches only two locked queues: LogUpdateEvent queues new WarningOrErrorMessage items
 * and ClearWarning queues removals. DoFastWork is the one place in this class that changes
 * PendingWarningsErrors: it queues clear-all and condition-met removals, drains removals, then
 * drains additions while capping the list, raising count, new and cleared events. The time-format
 * properties only publish a format string.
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
    public class ErrorsAndWarningsModule : IApplicationModule
    {
        public const string Name = "ErrorsAndWarnings";

        /// <summary>
        /// When an insert exceeds this, exactly one entry is dropped.
        /// </summary>
        public int MaxNumberOfWarnings { get; set; } = 20;

        protected List<WarningOrErrorMessage> PendingWarningsErrors { get; set; } = new List<WarningOrErrorMessage>();

        public string TimeFormat24Hour { get; set; } = "HH:mm:ss";

        public string TimeFormat12Hour { get; set; } = "h:mm:ss tt";

        private bool _isTimeFormat24Hour = true;
        /// <summary>
        /// Setting this assigns TimeFormat24Hour or TimeFormat12Hour to DateTimeFormat, raising
        /// DateTimeFormatChangedEvent; later edits to those format strings take effect only when
        /// this is set again.
        /// </summary>
        public bool IsTimeFormat24Hour
        {
            get { return _isTimeFormat24Hour; }
            set 
            { 
                _isTimeFormat24Hour = value;
                DateTimeFormat = !_isTimeFormat24Hour ? TimeFormat12Hour : TimeFormat24Hour;
            }
        }

        /// <summary>
        /// Starts equal to the default 24-hour format, matching IsTimeFormat24Hour's initial true
        /// before any setter runs.
        /// </summary>
        private string _dateTimeFormat = "HH:mm:ss";
        public string DateTimeFormat
        {
            get { return _dateTimeFormat; }
            protected set
            {
                _dateTimeFormat = value;
                OnDateTimeFormatChanged();
            }
        }

        public event StringHandler DateTimeFormatChangedEvent;
        public virtual void OnDateTimeFormatChanged()
        {
            DateTimeFormatChangedEvent?.Invoke(_dateTimeFormat);
        }

        /// <summary>
        /// Other message types are ignored; the removal and its events happen on the next
        /// DoFastWork, not here.
        /// </summary>
        public void ClearWarning(LocalizedLogMessage message)
        {
            if (!(message is WarningOrErrorMessage warOrError))
                return;

            lock (ClearMessageQueue)
            {
                ClearMessageQueue.Enqueue(warOrError);
            }
        }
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

        public string ModuleName => Name;
        protected readonly Queue<WarningOrErrorMessage> ClearMessageQueue = new Queue<WarningOrErrorMessage>();
        protected readonly Queue<WarningOrErrorMessage> AddMessageQueue   = new Queue<WarningOrErrorMessage>();

        protected void LogUpdateEvent(LogMessage message)
        {
            if (!(message is WarningOrErrorMessage warOrError))
                return;

            lock (AddMessageQueue)
            {
                AddMessageQueue.Enqueue(warOrError);
            }
        }

        private bool _clearAllWarning;
        /// <summary>
        /// DoFastWork queues the non-critical entries on its next pass, then resets the flag.
        /// </summary>
        public void ClearPendingWarnings()
        {
            _clearAllWarning = true;
        }

        public event IntHandler PendingWarningsErrorsEvent;
        protected virtual void OnPendingWarningsErrors(int numberOfWarningsAndErrors)
        {
            PendingWarningsErrorsEvent?.Invoke(numberOfWarningsAndErrors);
        }
        public event WarningErrorMessageIntHandler NewErrorOrWarningEvent;
        protected virtual void OnNewWarningOrError(int position, WarningOrErrorMessage message)
        {
            NewErrorOrWarningEvent?.Invoke(position, message);
        }
        public event WarningErrorMessageHandler WarningOrErrorClearedEvent;
        protected virtual void OnWarningOrErrorCleared(WarningOrErrorMessage message)
        {
            WarningOrErrorClearedEvent?.Invoke(message);
        }
        public void DoFastWork()
        {
            if (_clearAllWarning)
            {
                // remove backwards, because we want to keep critical errors
                for (int i = PendingWarningsErrors.Count-1; i >= 0; --i)
                {
                    // Entries whose Severity is Critical survive clear-all; IsCritical plays no
                    // part here.
                    if (PendingWarningsErrors[i].Severity != MessageLevel.Critical)
                    {
                        ClearWarning(PendingWarningsErrors[i]);
                    }
                }
                _clearAllWarning = false;
            }

            // ClearWarning only enqueues, so the list is not changed while this loop runs.
            foreach (WarningOrErrorMessage warning in PendingWarningsErrors)
            {
                if (warning.ClearCondition == null)
                    continue;

                if (warning.ClearCondition.ClearError())
                {
                    ClearWarning(warning);
                }
            }

            // Removals drain before additions, so a clear queued for a message still in
            // AddMessageQueue finds nothing and the message is then added this same pass. A
            // message queued twice, say by clear-all and its condition, is removed once but raises
            // both events twice.
            lock (ClearMessageQueue)
            {
                while (ClearMessageQueue.Count > 0)
                {
                    WarningOrErrorMessage message = ClearMessageQueue.Dequeue();
                    PendingWarningsErrors.Remove(message);
                    OnPendingWarningsErrors(PendingWarningsErrors.Count);
                    OnWarningOrErrorCleared(message);
                }
            }

            lock (AddMessageQueue)
            {
                while (AddMessageQueue.Count > 0)
                {
                    WarningOrErrorMessage message = AddMessageQueue.Dequeue();
                    // Newest at index 0, matching the position passed to NewErrorOrWarningEvent.
                    PendingWarningsErrors.Insert(0, message);

                    OnNewWarningOrError(0, message);

                    // Example with the default 20: after the 21st insert the scan from index 20
                    // downward removes the oldest non-critical entry; if all 21 are Critical the
                    // oldest goes anyway, and if only the new one is non-critical it is dropped
                    // right after its new event. One removal per insert means lowering
                    // MaxNumberOfWarnings does not shrink an already longer list.
                    if (PendingWarningsErrors.Count > MaxNumberOfWarnings)
                    {
                        // remove from the end but we want to keep cirtical severity
                        bool removed = false;
                        for (int i = PendingWarningsErrors.Count - 1; i >= 0; --i)
                        {
                            if (PendingWarningsErrors[i].Severity != MessageLevel.Critical)
                            {
                                OnWarningOrErrorCleared(PendingWarningsErrors[i]);
                                PendingWarningsErrors.RemoveAt(i);
                                removed = true;
                                break;
                            }
                        }
                        if (!removed)
                        {
                            OnWarningOrErrorCleared(PendingWarningsErrors[PendingWarningsErrors.Count-1]);
                            PendingWarningsErrors.RemoveAt(PendingWarningsErrors.Count-1);
                        }
                    }

                    // Count is reported after each single insert and trim.
                    OnPendingWarningsErrors(PendingWarningsErrors.Count);
                }
            }
        }
        public void DoSlowWork()
        {
        }
    }
}
