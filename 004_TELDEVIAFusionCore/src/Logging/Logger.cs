/*
 * Collects log messages from the whole program through one static logger. Every overload that
 * takes text builds a LogMessage from the given fields and passes it to LogMessage(LogMessage).
 * That method drops the message unless it passes the verbosity check or is marked IgnoreVerbosity.
 * A message that passes is appended to History when SaveHistory is on and handed to LogUpdateEvent
 * subscribers, which are its only output here.
 */
using System;
using System.Collections.Generic;
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Core.Logging
{
    public static class Logger
    {
        /// <summary>
        /// Off by default, so History stays empty unless a caller turns it on; nothing here ever
        /// trims it.
        /// </summary>
        public static bool SaveHistory { get; set; } = false;

        /// <summary>
        /// Messages whose severity compares below this value are dropped; see CheckVerbosity.
        /// </summary>
        public static MessageLevel Verbosity { get; set; } = MessageLevel.Normal;

        /// <summary>
        /// Holds each message that passed filtering while SaveHistory was on, in logging order.
        /// </summary>
        public static readonly List<LogMessage> History = new List<LogMessage>();

        /// <summary>
        /// Raised synchronously on whichever thread logged the message, including the engine's work
        /// threads.
        /// </summary>
        public static event MessageLoggedDelegate LogUpdateEvent;

        private static void OnLogUpdated(LogMessage message)
        {
            LogUpdateEvent?.Invoke(message);
        }

        /// <summary>
        /// Logs a message
        /// </summary>
        public static void LogMessage(MessageLevel severity, string text, object sender)
        {
            // A null text is dropped without raising any event; every text overload does the same.
            if (text != null)
            {
                // Built with the parameterless constructor, so TimeStamp is the time of this call
                // and unset colours default to Gray text on Black.
                var logMessage = new LogMessage {
                    Severity = severity, 
                    Text = text, 
                    Sender = sender
                }; 
                LogMessage(logMessage);
            }
        }

        /// <summary>
        /// Logs a message
        /// </summary>
        public static void LogMessage(MessageLevel severity, string text)
        {
            // Same as the overload above, with Sender left null.
            if (text != null)
            {
                var logMessage = new LogMessage {
                    Severity = severity, 
                    Text = text
                }; 
                LogMessage(logMessage);
            }
        }

        /// <summary>
        /// Logs a message
        /// </summary>
        public static void LogMessage(MessageLevel severity, string text, object sender, ConsoleColor messageForegroundConsoleColor)
        {
            // No background colour is given here, so it stays at the enum default, Black.
            if (text != null)
            {
                var logMessage = new LogMessage {
                    Severity = severity, 
                    Text = text, 
                    Sender = sender, 
                    MessageForegroundConsoleColor = messageForegroundConsoleColor
                }; 
                LogMessage(logMessage);
            }
        }
        /// <summary>
        /// Logs a message
        /// </summary>
        public static void LogMessage(MessageLevel severity, string text, ConsoleColor messageForegroundConsoleColor)
        {
            // Sender stays null and the background stays Black.
            if (text != null)
            {
                var logMessage = new LogMessage
                {
                    Severity = severity,
                    Text = text,
                    MessageForegroundConsoleColor = messageForegroundConsoleColor
                };
                LogMessage(logMessage);
            }
        }
        /// <summary>
        /// Logs a message
        /// </summary>
        public static void LogMessage(MessageLevel severity, string text, object sender, ConsoleColor messageForegroundConsoleColor, ConsoleColor messageBackgroundConsoleColor)
        {
            // Sets every field a caller can pass, but IgnoreVerbosity stays false in all these
            // overloads, so only a LogMessage built by the caller can bypass filtering.
            if (text != null)
            {
                var logMessage = new LogMessage {
                    Severity = severity, 
                    Text = text, 
                    Sender = sender, 
                    MessageForegroundConsoleColor = messageForegroundConsoleColor, 
                    MessageBackgroundConsoleColor = messageBackgroundConsoleColor
                }; 
                LogMessage(logMessage);
            }
        }

        /// <summary>
        /// Logs a message
        /// </summary>
        public static void LogMessage(MessageLevel severity, string text, ConsoleColor messageForegroundConsoleColor, ConsoleColor messageBackgroundConsoleColor)
        {
            if (text != null)
            {
                var logMessage = new LogMessage {
                    Severity = severity, 
                    Text = text, 
                    MessageForegroundConsoleColor = messageForegroundConsoleColor, 
                    MessageBackgroundConsoleColor = messageBackgroundConsoleColor
                }; 
                LogMessage(logMessage);
            }
        }
        /// <summary>
        /// Logs a message
        /// </summary>
        public static void LogMessage(LogMessage message)
        {
            // A null message is ignored. The same object is stored in History and passed to
            // handlers, so a handler that changes it also changes the stored entry.
            if (message != null)
            {
                //Ignore Verbosity forces the message to be logged
                if (message.IgnoreVerbosity || CheckVerbosity(message.Severity))
                {
                    // History is updated before handlers run, so a handler that reads History
                    // already sees this message.
                    if (SaveHistory)
                    {
                        History.Add(message);
                    }
                    OnLogUpdated(message);
                }
            }
        }

        /// <summary>
        /// Checks the verbosity of the logger engine and determines if the desired message level is at or above the verbosity level
        /// </summary>
        public static bool CheckVerbosity(MessageLevel severity)
        {
            // Compares the enums by their underlying values; with the default Verbosity of Normal,
            // a level whose underlying value is smaller than Normal's fails.
            return severity >= Verbosity;
        }

    }

    /// <summary>
    /// Public settable properties let callers build one with an initializer; every constructor
    /// stamps TimeStamp with the local time at creation.
    /// </summary>
    public class LogMessage
    {
        public DateTime TimeStamp { get; set; }
        public MessageLevel Severity { get; set; }
        /// <summary>
        /// False unless set; when true the message passes regardless of Verbosity.
        /// </summary>
        public bool IgnoreVerbosity { get; set; }
        public string Text { get; set; }
        public object Sender { get; set; }
        public ConsoleColor MessageForegroundConsoleColor { get; set; } = ConsoleColor.Gray;
        /// <summary>
        /// Has no initializer, so the parameterless constructor leaves it at the enum default,
        /// Black, matching the other constructors.
        /// </summary>
        public ConsoleColor MessageBackgroundConsoleColor { get; set; }

        /// <summary>
        /// Used by every Logger overload; Severity takes the enum default, and Text and Sender stay
        /// null until set.
        /// </summary>
        public LogMessage()
        {
            TimeStamp = DateTime.Now;
        }
        /// <summary>
        /// The constructors differ only in which fields they take from the arguments; colours not
        /// given become Gray text on Black.
        /// </summary>
        public LogMessage(MessageLevel severity, string message)
        {
            Severity = severity;
            Text = message;
            TimeStamp = DateTime.Now;
            MessageForegroundConsoleColor = ConsoleColor.Gray;
            MessageBackgroundConsoleColor = ConsoleColor.Black;
        }
        public LogMessage(MessageLevel severity, string message, object sender)
        {
            Severity = severity;
            Text = message;
            TimeStamp = DateTime.Now;
            Sender = sender;
            MessageForegroundConsoleColor = ConsoleColor.Gray;
            MessageBackgroundConsoleColor = ConsoleColor.Black;
        }
        public LogMessage(MessageLevel severity, string message, ConsoleColor messageForegroundConsoleColor)
        {
            Severity = severity;
            Text = message;
            TimeStamp = DateTime.Now;
            MessageForegroundConsoleColor = messageForegroundConsoleColor;
            MessageBackgroundConsoleColor = ConsoleColor.Black;
        }
        public LogMessage(MessageLevel severity, string message, object sender, ConsoleColor messageForegroundConsoleColor)
        {
            Severity = severity;
            Text = message;
            TimeStamp = DateTime.Now;
            Sender = sender;
            MessageForegroundConsoleColor = messageForegroundConsoleColor;
            MessageBackgroundConsoleColor = ConsoleColor.Black;
        }
        public LogMessage(MessageLevel severity, string message, ConsoleColor messageForegroundConsoleColor, ConsoleColor messageBackgroundConsoleColor)
        {
            Severity = severity;
            Text = message;
            TimeStamp = DateTime.Now;
            MessageForegroundConsoleColor = messageForegroundConsoleColor;
            MessageBackgroundConsoleColor = messageBackgroundConsoleColor;
        }
        public LogMessage(MessageLevel severity, string message, object sender, ConsoleColor messageForegroundConsoleColor, ConsoleColor messageBackgroundConsoleColor)
        {
            Severity = severity;
            Text = message;
            TimeStamp = DateTime.Now;
            Sender = sender;
            MessageForegroundConsoleColor = messageForegroundConsoleColor;
            MessageBackgroundConsoleColor = messageBackgroundConsoleColor;
        }
    }
}
