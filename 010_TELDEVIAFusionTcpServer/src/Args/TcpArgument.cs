/*
 * Base for argument definitions, each of which validates tokens and describes itself in help.
 */
namespace TELDEVIA.Fusion.TcpServer.Args
{
    public abstract class TcpArgument
    {
        public string Description = string.Empty;
        /// <summary>
        /// Number of tokens in a row this definition covers; 0 means any number.
        /// </summary>
        public uint Repeat = 1;
        public abstract bool IsWithinBounds(string argument, out string response);
        public abstract string GetHelpText();
    }
}
