/*
 * Base for command handlers: subclasses list the Commands they own and supply Execute, GetResponse
 * and help text, while this class checks a payload against the ordered Args before TcpServer calls
 * Execute. Checking normalizes the payload and splits it into tokens, keeping quoted text whole.
 * It then compares the token count with the definitions' Repeat values and lets each definition
 * check its tokens in order. Error texts come from GetArgumentsErrorMessage, where the three
 * settable messages replace the default wording.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.Fusion.TcpServer.Interfaces;

namespace TELDEVIA.Fusion.TcpServer.Args
{
    public abstract class TcpIncomingPacketProtocol : IIncomingPacketProtocol
    {
        /// <summary>
        /// Order matters: tokens are matched to these definitions by position, and each definition
        /// covers Repeat tokens.
        /// </summary>
        public List<TcpArgument> Args = new List<TcpArgument>();

        public string CurrentCommand { get; protected set; } = string.Empty;

        public string MoreExpectedErrorMessage { get; set; } = string.Empty;

        public string LessExpectedErrorMessage { get; set; } = string.Empty;

        public string NoArgumentsErrorMessage { get; set; } = string.Empty;

        public abstract List<string> Commands { get; }
        public abstract void Execute(string command, string payload);
        public abstract string GetResponse();
        public virtual void PostResponseExecute()
        {
        }

        public virtual bool CheckArguments(ref string payload, string command, out string response)
        {
            // With no definitions, only an empty or blank payload passes, and it is set to "" so
            // Execute sees an empty string; any other text fails with the no-arguments message,
            // because payload.Length is above zero.
            if (Args.Count == 0)
            {
                if (string.IsNullOrWhiteSpace(payload))
                {
                    payload = "";
                    response = "OK";
                    return true;
                }

                response = GetArgumentsErrorMessage(Args.Count, payload.Length, false, command);
                return false;
            }

            // Trims the payload, then collapses runs of spaces until the length stops shrinking:
            // four spaces become two, then one. Text inside quotes is collapsed too.
            payload = payload.Trim();
            int length;
            do
            {
                length = payload.Length;
                payload = payload.Replace("  ", " ");
            } while (payload.Length != length);

            // For example, 5 "two words" x yields the tokens 5, two words and x.
            var args = ParseData(payload).ToArray();

            // This only happens for a blank payload, which is reported as too few arguments.
            if (args.Length == 0)
            {
                response = GetArgumentsErrorMessage(Args.Count, args.Length, false, command);
                return false;
            }

            // Each definition adds its Repeat to the expected count, so Repeats 1 and 2 give 3. A
            // Repeat of 0 counts as one but makes the list open-ended, which switches off both
            // count checks below.
            var expectedArgumentsForRepeat = 0;

            var hasZeroRepeatArg = false;
            foreach (var argument in Args)
            {
                if (argument.Repeat == 0)
                {
                    expectedArgumentsForRepeat++;
                    hasZeroRepeatArg = true;
                }
                else
                {
                    expectedArgumentsForRepeat += (int)argument.Repeat;
                }
            }


            // The lower bound is the number of definitions, not the repeat total: with Repeats 1
            // and 2, two tokens pass here and at the next check, while four fail as too many.
            if (args.Length < Args.Count && !hasZeroRepeatArg)
            {
                response = GetArgumentsErrorMessage(Args.Count, args.Length, hasZeroRepeatArg, command);
                return false;
            }

            if (args.Length > expectedArgumentsForRepeat && !hasZeroRepeatArg)
            {
                response = GetArgumentsErrorMessage(expectedArgumentsForRepeat, args.Length, hasZeroRepeatArg, command);
                return false;
            }

            // Walks the tokens with i on the current definition and count holding the tokens left
            // for it; when count is 1, the next definition takes over. A Repeat of 0 never reaches
            // 1, because the unsigned decrement wraps, so that definition checks every remaining
            // token.
            var i = 0;
            var count = Args.Count > 0 ? Args[i].Repeat : 0;
            foreach (var arg in args)
            {
                // The response is the message from the definition of the first token that fails.
                if (!Args[i].IsWithinBounds(arg, out response))
                {
                    return false;
                }
                
                if (count == 1)
                {
                    i++;
                    if (i < Args.Count)
                    {
                        count = Args[i].Repeat;
                    }
                }
                else
                {
                    count--;
                }
            }

            response = "OK";
            return true;
        }

        /// <summary>
        /// Tests run in this order: no arguments expected, too few, too many. Each test uses its
        /// settable message when that message is not empty, and equal counts fall through to the
        /// generic text.
        /// </summary>
        public virtual string GetArgumentsErrorMessage(int expectedArguments, int foundArguments, bool ignoreArgumentCheck, string command)
        {
            var errorMessage = string.Empty;

            if (expectedArguments == 0 && foundArguments > 0)
            {
                errorMessage = "Error! Expected no arguments";
                if (!string.IsNullOrEmpty(NoArgumentsErrorMessage))
                {
                    errorMessage = NoArgumentsErrorMessage;
                }

                return errorMessage;
            }

            if (foundArguments < expectedArguments)
            {
                errorMessage = "Error! Expected more arguments.";
                if (!string.IsNullOrEmpty(MoreExpectedErrorMessage))
                {
                    errorMessage = MoreExpectedErrorMessage;
                }

                return errorMessage;
            }

            if (foundArguments > expectedArguments)
            {
                errorMessage = "Error! Expected less arguments.";
                if (!string.IsNullOrEmpty(LessExpectedErrorMessage))
                {
                    errorMessage = LessExpectedErrorMessage;
                }

                return errorMessage;
            }

            return "Error!  Incorrect Arguments";
        }

        public virtual bool IsReadyToRespond()
        {
            return true;
        }

        public string GetHelpText(string command)
        {
            // For command SET with two definitions this gives a line "  SET [0] [1]", then the
            // subclass text, a blank line and one "    [i]: ..." line per definition.
            var helpString = "\r\n  " + command;

            for (var i = 0; i < Args.Count; i++)
            {
                helpString += $" [{i}]";
            }

            helpString += "\r\n    ";
            helpString += GetHelpTextInternal();

            helpString += "\r\n\r\n";

            for (var i = 0; i < Args.Count; i++)
            {
                var arg = Args[i];
                helpString += $"    [{i}]: {arg.GetHelpText()}\r\n";
            }

            return helpString;
        }

        protected abstract string GetHelpTextInternal();

        /// <summary>
        /// Splits on double quotes: even pieces lie outside quotes and are split on spaces with
        /// empty entries dropped, while odd pieces lie inside quotes and stay whole. For example, a
        /// "b c" d gives a, b c and d; with an unclosed quote, the rest of the text stays one
        /// token.
        /// </summary>
        public List<string> ParseData(string myString)
        {
            return myString.Split('"')
                .Select((element, index) => index % 2 == 0  // If even index
                    ? element.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)  // Split the item
                    : new[] { element })  // Keep the entire item
                .SelectMany(element => element).ToList();
        }

        /// <summary>
        /// Compares the typed command with Commands, ignoring case; the ledger picks the first
        /// protocol that returns true.
        /// </summary>
        public virtual bool IsResponsibleFor(string text)
        {
            foreach (var command in Commands)
            {
                if (command.Equals(text, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
