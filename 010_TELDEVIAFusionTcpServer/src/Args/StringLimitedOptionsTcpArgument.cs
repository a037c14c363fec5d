/*
 * Argument type that accepts only one of a fixed set of words, compared ignoring case, and lists
 * those words in its help.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELDEVIA.Fusion.TcpServer.Args
{
    public class StringLimitedOptionsTcpArgument : TcpArgument
    {
        public List<string> Options = new List<string>();

        public StringLimitedOptionsTcpArgument(params string[] options)
        {
            Options.AddRange(options);
        }

        public override bool IsWithinBounds(string argument, out string response)
        {
            // With no options, every token is accepted.
            var found = Options.Count == 0;

            foreach (var option in Options)
            {
                // Matching ignores case, so on matches ON.
                if (argument.Equals(option, StringComparison.OrdinalIgnoreCase))
                {
                    found = true;
                }
            }

            response = found ? "OK" : "Error! " + argument + " not an accepted option";
            return found;
        }

        public override string GetHelpText()
        {
            // Options ON and OFF with the description Power give Str: ON OFF Power.
            return Options.Aggregate("Str:", (current, option) => current + " " + option) + " " + Description;
        }
    }
}
