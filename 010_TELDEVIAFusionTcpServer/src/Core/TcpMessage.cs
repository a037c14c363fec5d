/*
 * Parsed line: the first word as Command and the rest as Payload.
 */
namespace TELDEVIA.Fusion.TcpServer.Core
{
    public class TcpMessage
    {
        public string Command;
        public string Payload;
    }
}
