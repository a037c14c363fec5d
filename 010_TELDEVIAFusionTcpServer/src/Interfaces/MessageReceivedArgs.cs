/*
 * Carries one received message and its client from the reader thread to TcpServer.
 */
using System;
using TELDEVIA.Fusion.TcpServer.Core;

namespace TELDEVIA.Fusion.TcpServer.Interfaces
{
    public class MessageReceivedArgs : EventArgs
    {
        public ClientListener Client;
        public TcpMessage Message;
        /// <summary>
        /// Null until TcpServer finds a handler; set only on messages queued for a response.
        /// </summary>
        public IIncomingPacketProtocol Protocol;

        public MessageReceivedArgs(ClientListener tcpClient, TcpMessage message)
        {
            Client = tcpClient;
            Message = message;
        }
    }
}
