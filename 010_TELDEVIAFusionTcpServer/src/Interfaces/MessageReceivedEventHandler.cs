/*
 * Callback that ClientListener raises on its reader thread for each completed line.
 */
namespace TELDEVIA.Fusion.TcpServer.Interfaces
{
    public delegate void MessageReceivedEventHandler(MessageReceivedArgs args);
}
