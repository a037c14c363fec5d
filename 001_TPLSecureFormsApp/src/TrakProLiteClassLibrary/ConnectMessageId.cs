namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// What a ConnectEventMessage reports about an instrument.
    /// </summary>
    public enum ConnectMessageId
    {
        Connected,
        Disconnected,
    }
}
