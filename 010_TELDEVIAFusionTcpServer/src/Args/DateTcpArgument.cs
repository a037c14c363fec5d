/*
 * Argument type that accepts any text DateTime.TryParse can read, with no range limit, and is
 * labelled Date in the help.
 */
using System;

namespace TELDEVIA.Fusion.TcpServer.Args
{
    public class DateTcpArgument : TcpArgument
    {
        public override bool IsWithinBounds(string argument, out string response)
        {
            // Parsing uses the current culture, and the parsed value is thrown away.
            if (DateTime.TryParse(argument, out _))
            {
                response = "OK";
                return true;
            }

            response = "Error! Could not parse DateTime.";
            return false;
        }

        public override string GetHelpText()
        {
            return "Date: " + Description;
        }
    }
}
