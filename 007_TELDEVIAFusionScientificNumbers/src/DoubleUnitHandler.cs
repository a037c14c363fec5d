/*
 * Callback signature that receives a UDouble value together with an integer status.
 */
namespace TELDEVIA.Fusion.ScientificNumbers
{
    public delegate void DoubleUnitHandler(UDouble value, int status);
}
