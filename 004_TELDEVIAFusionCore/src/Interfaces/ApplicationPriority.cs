/*
 * The two choices for DualThreadEngine.ApplicationPriority, which defaults to Ram.
 */
namespace TELDEVIA.Fusion.Core.Interfaces
{
    public enum ApplicationPriority
    {
        Ram,ProcessingSpeed
    }
}
