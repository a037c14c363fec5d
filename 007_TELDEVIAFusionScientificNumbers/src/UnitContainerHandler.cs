/*
 * Callback signature that receives a UnitContainer of units.
 */
namespace TELDEVIA.Fusion.ScientificNumbers
{
    public delegate void UnitContainerHandler(UnitContainer units);
}
