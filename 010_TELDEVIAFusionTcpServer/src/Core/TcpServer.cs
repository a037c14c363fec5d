/*
 * Runs the listening side and the command pipeline: a background thread accepts connections and
 * starts one ClientListener per client, and the client reader threads push parsed messages into a
 * locked inbox. The owner's thread drives the processing. ProcessNextInboundMessage handles help,
 * finds the protocol through Ledger, checks arguments and executes.
 * CheckIfNextMessageReadyToRespond sends queued responses strictly in arrival order. IpAddress and
 * Port must be set before Initialize, and file transfers run inside ProcessNextInboundMessage,
 * blocking it until they finish.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.TcpServer.Interfaces;
using ObjectHandler = TELDEVIA.Fusion.Core.Interfaces.ObjectHandler;

namespace TELDEVIA.Fusion.TcpServer.Core
{
    public class TcpServer
    {
        /// <summary>
        /// The Ledger organizes all of the packet handling work.
        /// </summary>
        public PacketHandlingLedger Ledger = new PacketHandlingLedger();

        /// <summary>
        /// Locked on itself, because the listening thread adds entries while reader threads remove
        /// them through ClosedEvent.
        /// </summary>
        protected List<ClientListener> Clients = new List<ClientListener>();

        /// <summary>
        /// Filled by client reader threads and drained by ProcessNextInboundMessage, so every
        /// access locks it.
        /// </summary>
        private readonly Queue<MessageReceivedArgs> _inbox = new Queue<MessageReceivedArgs>();
        /// <summary>
        /// Messages that have been executed and are waiting for their protocol to be ready to
        /// respond.
        /// </summary>
        private readonly Queue<MessageReceivedArgs> _waitingForResponseQueue = new Queue<MessageReceivedArgs>();
        private TcpListener _tcpListener;
        private Thread _tcpListenerThread;
        private bool _running = true;
        public IPAddress IpAddress;
        public int Port;

        public string WelcomeMessage;

        /// <summary>
        /// Copies the list under the lock and sends outside it, so a slow write does not hold the
        /// lock.
        /// </summary>
        public void SendCommandToAllClients(string payload)
        {
            ClientListener[] clients;
            lock (Clients)
            {
                clients = Clients.ToArray();
            }
            foreach (var client in clients)
            {
                client.SendMessage(payload);
            }
        }

        public void Initialize(string nickname)
        {
            _tcpListenerThread = new Thread(ListenForNewClients)
            {
                Name = nickname,
                IsBackground = true
            };
            _tcpListenerThread.Start();
        }

        public void Terminate()
        {
            // Stopping the listener makes the blocked AcceptTcpClient throw a SocketException,
            // which ends the listening thread; each client's Terminate then removes that client
            // through ClosedEvent.
            _running = false;
            _tcpListener?.Stop();
            foreach (var client in Clients.ToArray())
            {
                client.Terminate();
            }
        }

        protected void ListenForNewClients()
        {
            try
            {
                _tcpListener = new TcpListener(IpAddress, Port);

                _tcpListener.Start();

                Logger.LogMessage(MessageLevel.Debug, "Server is listening");
                while (_running)
                {
                    // Blocks until a client connects; _running is checked only between
                    // connections.
                    var connectionSocket = _tcpListener.AcceptTcpClient();

                    var newClient = new ClientListener(connectionSocket, "name", Port, WelcomeMessage);
                    newClient.MessageReceivedEvent += ListenerOnMessageReceivedEvent;
                    newClient.ClosedEvent += ListenerClosedEvent;
                    lock (Clients)
                    {
                        Clients.Add(newClient);
                    }
                    newClient.Start();
                }
            }
            catch (SocketException socketException)
            {
                Logger.LogMessage(MessageLevel.Warning, "SocketException " + socketException);
            }
        }

        /// <summary>
        /// Runs on a client's reader thread.
        /// </summary>
        private void ListenerOnMessageReceivedEvent(MessageReceivedArgs args)
        {
            lock (_inbox)
            {
                _inbox.Enqueue(args);
            }
        }

        private void ListenerClosedEvent(object sender)
        {
            if (sender is ClientListener listener)
            {
                lock (Clients)
                {
                    Clients.Remove(listener);
                }
            }
        }

        /// <summary>
        /// Handles at most one message per call. Blank commands are dropped, and help uses the
        /// payload as a group or command name, so help SET shows the arguments of SET.
        /// </summary>
        public void ProcessNextInboundMessage()
        {
            if (!InboundMessageIsAvailable())
            {
                return;
            }

            var nextMessage = GetNextInboundMessage();

            if (string.IsNullOrWhiteSpace(nextMessage.Message.Command))
            {
                return;
            }

            if (nextMessage.Message.Command.Equals("help", StringComparison.OrdinalIgnoreCase))
            {
                if (Ledger.TryGetHelpResponse(nextMessage.Message.Payload, out var helpMenu))
                {
                    nextMessage.Client.SendMessage(helpMenu);
                    return;
                }

                SendCommandNotRecognizedErrorResponse(nextMessage);
                return;
            }

            if (Ledger.TryGetPacketHandler(nextMessage.Message, out var protocol))
            {
                // The payload is passed by ref, so Execute sees the normalized text, e.g. " 5  x"
                // becomes "5 x"; if the check fails, the error is sent and nothing is executed.
                if (!protocol.CheckArguments(ref nextMessage.Message.Payload, nextMessage.Message.Command, out var argErrorText))
                {
                    nextMessage.Client.SendMessage(argErrorText);
                    return;
                }

                // The protocol is stored so CheckIfNextMessageReadyToRespond can ask it for
                // readiness and the response.
                nextMessage.Protocol = protocol;
                protocol.Execute(nextMessage.Message.Command, nextMessage.Message.Payload);
                // PostResponseExecute runs right after Execute, before any response has been sent.
                protocol.PostResponseExecute();

                lock (_waitingForResponseQueue)
                {
                    _waitingForResponseQueue.Enqueue(nextMessage);
                }

                if (protocol is IFileTransferProtocol ftp)
                {
                    if (ftp.TransferFile)
                    {
                        // delay required to give the client time to know it will receive a file
                        Thread.Sleep(200);

                        var fileToOperateUpon = ftp.GetFilePaths();
                        // Send streams the first path to the client. Receive arms the client's
                        // reader thread and polls every 250 ms until it has written ExpectedBytes,
                        // so no other message is processed in the meantime; with no paths, the
                        // wait ends at once.
                        if (ftp.Type == FileTransferType.Send)
                        {
                            nextMessage.Client.SendFile(fileToOperateUpon);
                        }
                        else if (ftp.Type == FileTransferType.Receive)
                        {
                            nextMessage.Client.PrepareToReceiveFile(ftp);

                            // SendFile should be waiting until the file transfer is complete
                            while (nextMessage.Client.FileTransferInProgress)
                            {
                                Thread.Sleep(250);
                            }
                        }
                    }
                }

                return;
            }

            SendCommandNotRecognizedErrorResponse(nextMessage);
        }

        /// <summary>
        /// Only the head of the queue is checked, so a response that is not ready holds back all
        /// later ones; at most one response is sent per call.
        /// </summary>
        public void CheckIfNextMessageReadyToRespond()
        {
            lock (_waitingForResponseQueue)
            {
                if (_waitingForResponseQueue.Count == 0)
                {
                    return;
                }

                var nextMessage = _waitingForResponseQueue.Peek();

                if (nextMessage.Protocol.IsReadyToRespond())
                {
                    nextMessage = _waitingForResponseQueue.Dequeue();
                    nextMessage.Client.SendMessage(nextMessage.Protocol.GetResponse());
                }
            }
        }

        /// <summary>
        /// The hook is called twice, once to test for text and once for the text sent; when it
        /// returns empty, the default text names the command.
        /// </summary>
        private void SendCommandNotRecognizedErrorResponse(MessageReceivedArgs args)
        {
            if (!string.IsNullOrEmpty(HandleCustomizableUnrecognizedErrorMessage(args)))
            {
                args.Client.SendMessage(HandleCustomizableUnrecognizedErrorMessage(args));
            }
            else
            {
                args.Client.SendMessage("ERROR!!! command " + args.Message.Command + " not recognized!\r\n");
            }
        }

        /// <summary>
        /// Something can be attached to the event terminator to handle
        /// unknown commands in a custom way.  IE respond with COMMON INTERFACE compliance
        /// for example.
        /// </summary>
        /// <param name="args">The originating message</param>
        public virtual string HandleCustomizableUnrecognizedErrorMessage(MessageReceivedArgs args)
        {
            // An empty result selects the default not-recognized message.
            return string.Empty;
        }

        public bool InboundMessageIsAvailable()
        {
            lock (_inbox)
            {
                return _inbox.Count > 0;
            }
        }

        /// <summary>
        /// Returns null when the inbox is empty; ProcessNextInboundMessage checks availability
        /// first.
        /// </summary>
        private MessageReceivedArgs GetNextInboundMessage()
        {
            lock (_inbox)
            {
                if (_inbox.Count > 0)
                {
                    return _inbox.Dequeue();
                }
            }

            return null;
        }
    }
}
