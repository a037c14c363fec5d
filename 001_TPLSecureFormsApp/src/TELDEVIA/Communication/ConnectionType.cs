namespace TELDEVIA.Communication
{
    /// <summary>
    /// How the instrument is reached: over USB (its link-local network) or over Ethernet.
    /// </summary>
    public enum ConnectionType
    {
        CONNECTION_TYPE_USB,
        CONNECTION_TYPE_ETHERNET,
    }
}
