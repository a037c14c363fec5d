/*
 * Analog output scales stored as uint values: Log is 0 and the linear ones are 1 to 9.
 */
namespace TELDEVIA.CC.Core.DataModels
{
    internal enum AnalogOutScale : uint
    {
        Log,
        Linear10E1,
        Linear10E2,
        Linear10E3,
        Linear10E4,
	    Linear10E5,
        Linear10E6,
        Linear10E7,
        Linear10E8,
        Linear10E9
    }

}
