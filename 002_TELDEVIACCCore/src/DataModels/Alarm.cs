namespace TELDEVIA.CC.Core.DataModels
{
    /// <summary>One alert or action limit of a channel: whether it is enabled, and its threshold.</summary>
    public class Alarm
    {
        public Alarm(uint threshold)
        {
            Threshold = threshold;
        }

        public bool Enabled { get; set; }

        public uint Threshold { get; set; }

        public bool GetEnabled()
        {
            return Enabled;
        }

        public void Copy(Alarm other)
        {
            Enabled = other.Enabled;
            Threshold = other.Threshold;
        }

        public override bool Equals(object obj)
        {
            Alarm other = obj as Alarm;
            return other != null && Enabled == other.Enabled && Threshold == other.Threshold;
        }
    }
}
