/*
 * Argument type that accepts a whole number within an inclusive range given at construction, with
 * a help line that shows the range.
 */
namespace TELDEVIA.Fusion.TcpServer.Args
{
    public class IntTcpArgument : TcpArgument
    {
        public int MaxValueAllowed;
        public int MinValueAllowed;

        public IntTcpArgument(int min, int max)
        {
            MinValueAllowed = min;
            MaxValueAllowed = max;
        }

        public override bool IsWithinBounds(string argument, out string response)
        {
            // Decimals such as 3.5 and values beyond the int range fail parsing, so they get the
            // parse message rather than the range one.
            if (int.TryParse(argument, out var value))
            {
                if (MinValueAllowed <= value && value <= MaxValueAllowed)
                {
                    response = "OK";
                    return true;
                }

                response = $"Error! Value {value} must be between {MinValueAllowed} and {MaxValueAllowed}";
                return false;
            }

            response = $"Error! Argument {argument} must be an integer!";
            return false;
        }

        public override string GetHelpText()
        {
            // Bounds 1 and 10 are shown as Int: [1:10], followed by the description.
            return $"Int: [{MinValueAllowed}:{MaxValueAllowed}] {Description}";
        }
    }
}
