/*
 * Thrown by DualThreadEngine.GetModule<T>(name) when no registered model matches both the type and
 * the name; the message names the type.
 */
using System;

namespace TELDEVIA.Fusion.Core.Exceptions
{
    public class ModuleNotInstalledException : Exception
    {
        public ModuleNotInstalledException(Type type):base($"An attempt was made to retrieve Module {type} but it was not found in the installed modules.")
        {
            
        }
    }
}
