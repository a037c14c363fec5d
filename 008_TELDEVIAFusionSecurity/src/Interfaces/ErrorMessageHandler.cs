/*
 * A callback that reports an error flag and a LocalString reason.
 */
using TELDEVIA.Fusion.Languages.Interfaces;

namespace TELDEVIA.Fusion.Security.Interfaces
{
    public delegate void ErrorMessageHandler(bool inError, LocalString reason);
}
