namespace TPLSecureFormsApp
{
  /// <summary> The data required to include a channel's data in the Particle Chart </summary>
  public class ChannelDataRow
  {
    /// <summary> Volume will be ignored if the channel is excluded (Include is false - will not be displayed or saved to the Access DB)</summary>
    /// <param name="enable">Will be displayed or saved</param>
    /// <param name="chSize">The size in um of the channel - positive only</param>
    /// <param name="minVolume">The minimum volume - positive only</param>
    public ChannelDataRow(bool enable, decimal chSize, decimal minVolume)
    {
      // Values are stored as given, with no range check; the "positive only" rule rests on the
      // caller.
      channelEnable = enable;
      channelSize = chSize;
      minChannelVolume = minVolume;
    }

    /// <summary> Include or exclude this data from the particle chart </summary>
    public bool Include
    {
      get { return channelEnable; }
      // Include is the only member that can change after construction; size and minimum volume are
      // fixed once the row exists.
      set { channelEnable = value; }
    }

    /// <summary> The size in um of the channel </summary>
    public decimal ChannelSize
    {
      get { return channelSize; }
    }

    /// <summary> The minimum volume - positive only </summary>
    public decimal MinVolume
    {
      get { return minChannelVolume; }
    }

    /// <summary> Include or exclude this data from the particle chart </summary>
    private bool channelEnable = false;
    /// <summary> Particle size (um) </summary>
    private decimal channelSize = 0;
    /// <summary> Minimum volume limit </summary>
    private decimal minChannelVolume = 0;
  } // end of class ChannelDataRow
} // end of namespace TPLSecureFormsApp
