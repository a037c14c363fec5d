/*
 * Declares log severity levels, numbered from zero in listed order, and the callback that receives
 * a logged LogMessage.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TELDEVIA.Fusion.Core.Logging
{
    public enum MessageLevel { Trace, Debug, Information, Normal, Info, Status, Important, Warning, Error, Critical, Fatal, Good };

    public delegate void MessageLoggedDelegate(LogMessage message);
}
