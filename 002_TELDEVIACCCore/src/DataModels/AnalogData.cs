namespace TELDEVIA.CC.Core.DataModels
{
    /// <summary>Analog input data passed to AnalogDataHandler; no member is read yet.</summary>
    public class AnalogData
    {
    }
}
