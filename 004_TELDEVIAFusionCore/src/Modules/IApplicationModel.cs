/*
 * Module lifecycle contract: a named module that lists the names of its dependencies and has
 * initialize, startup and terminate hooks.
 */
using System.Collections.Generic;

namespace TELDEVIA.Fusion.Core.Modules
{
    public interface IApplicationModel
    {
        List<string> GetDependencies();

        string ModuleName { get; }
        void InitializeModule();
        void SystemStartup();
        void Terminate();
    }

}
