/*
 * NFC tag states: finding a tag, reading or writing zone and location names, turning the field
 * off, completion, and each failure.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public enum NFCState
    {
        Off,
        FindTag,
        CorrectTag,
        IncorrectTag,
        ReadZoneName,
        ReadLocationName,
        WriteZoneName,
        WriteLocationName,
        TurnOff,
        TurningOffField,
        Complete,
        FailedToAuthenticate,
        FailedToReadZone,
        FailedToReadLocation,
        FailedToWriteZone,
        FailedToWriteLocation,
    }
}
