/*
 * Callback signature that receives a single UDouble value.
 */
namespace TELDEVIA.Fusion.ScientificNumbers
{
    public delegate void UDoubleHandler(UDouble value);
}
