using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TELDEVIA.Fusion.Core.Logging
{
    /// <summary>
    /// Good sits after Fatal, so comparing by numeric value does not order it by severity.
    /// </summary>
    public enum MessageLevel { Trace, Debug, Normal, Warning, Error, Fatal, Good };

    public delegate void MessageLoggedDelegate(LogMessage message);
}
