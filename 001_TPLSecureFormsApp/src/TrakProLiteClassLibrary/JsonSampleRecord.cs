using TELDEVIA.CC.Core.DataModels;

namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// A sample record as read from an instrument with JSON commands: the CC Core record and the
    /// analog inputs measured with it.
    /// </summary>
    public class JsonSampleRecord : SampleDataRecord
    {
        public float[] analogIn = new float[Recipe.MaxAnalogInCount];
    }
}
