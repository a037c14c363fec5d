/*
 * NFC command kinds: user, or zone and location, with values 0 and 1.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public enum NFCCommands
    {
        User,
        ZoneLocation,
    }
}
