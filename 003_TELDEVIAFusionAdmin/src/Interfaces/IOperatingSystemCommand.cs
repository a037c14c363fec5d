/*
 * Declares a runnable operating-system command with a readable and writable Response string.
 */
namespace TELDEVIA.Fusion.Admin.Interfaces
{
    public interface IOperatingSystemCommand
    {
        string Response { get; set; }

        void Run();
    }
}
