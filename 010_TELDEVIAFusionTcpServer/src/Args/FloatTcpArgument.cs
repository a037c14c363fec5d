/*
 * Argument type that accepts a number float.TryParse can read under the current culture and that
 * lies within an inclusive range set at construction.
 */
namespace TELDEVIA.Fusion.TcpServer.Args
{
    public class FloatTcpArgument : TcpArgument
    {
        public float MaxValueAllowed;
        public float MinValueAllowed;

        public FloatTcpArgument(float min, float max)
        {
            MinValueAllowed = min;
            MaxValueAllowed = max;
        }

        public override bool IsWithinBounds(string argument, out string response)
        {
            if (float.TryParse(argument, out var value))
            {
                // Both ends are inclusive: with bounds 0 and 1, "1" passes and "1.5" fails with
                // the range message.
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
            // Bounds 0 and 1 are shown as Flt: [0:1], followed by the description.
            return $"Flt: [{MinValueAllowed}:{MaxValueAllowed}] {Description}";
        }
    }
}
