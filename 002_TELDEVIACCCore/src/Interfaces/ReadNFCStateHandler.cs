/*
 * Callbacks for NFC state changes and for names read from a tag.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public delegate void ReadNFCStateHandler(NFCState State);

    public delegate void ReadNFCZoneLocationNameHandler(string zoneName, ZoneType zoneType, string locationName);
}
