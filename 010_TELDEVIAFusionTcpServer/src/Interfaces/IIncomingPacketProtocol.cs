/*
 * Contract TcpServer uses to match, run and answer a command; the response is sent once
 * IsReadyToRespond returns true.
 */
using System.Collections.Generic;

namespace TELDEVIA.Fusion.TcpServer.Interfaces
{
    public interface IIncomingPacketProtocol
    {
        List<string> Commands { get; }
        void Execute(string command, string payload);
        string GetResponse();
        bool IsReadyToRespond();
        bool IsResponsibleFor(string command);
    }
}
