/*
 * Extends the module lifecycle contract with two work entry points, one fast and one slow.
 */
namespace TELDEVIA.Fusion.Core.Modules
{
    public interface IApplicationModule :IApplicationModel
    {
        void DoFastWork(); 
        void DoSlowWork(); 
    }

}
