/*
 * Serves one TCP connection: a background thread reads bytes from the client stream and either
 * builds an ASCII command line from them or, while a file receive is armed, writes them straight
 * to a file. A carriage return ends a line; the line is parsed into a TcpMessage and raised
 * through MessageReceivedEvent on the reader thread. PrepareToReceiveFile, called from the
 * server's processing thread, sets the file stream that the reader thread then fills and clears,
 * and FileTransferInProgress lets the server wait for that. SendMessage and SendFile write to the
 * same stream from the caller's thread. When the connection drops, Terminate releases the file and
 * the client and raises ClosedEvent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.TcpServer.Interfaces;
using Encoding = System.Text.Encoding;
using ObjectHandler = TELDEVIA.Fusion.Core.Interfaces.ObjectHandler;

namespace TELDEVIA.Fusion.TcpServer.Core
{
    public class ClientListener
    {
        /// <summary>
        /// Characters of the line being typed, kept until a carriage return.
        /// </summary>
        private readonly StringBuilder _currentMessage = new StringBuilder(1000);
        /// <summary>
        /// Chunk buffer that only SendFile uses.
        /// </summary>
        private readonly byte[] _buffer = new byte[1024];
        private readonly int _port;
        private readonly TcpClient _client;

        /// <summary>
        /// Set together with _fileStream; while both are set, every received byte goes to the file.
        /// </summary>
        private IFileTransferProtocol _currentTransfer;
        private string _welcomeMessage;
        private FileStream _fileStream;
        private readonly Thread _clientReaderthread;

        public event ObjectHandler ClosedEvent;

        /// <summary>
        /// True from PrepareToReceiveFile until the reader thread has written ExpectedBytes, or
        /// until Terminate runs.
        /// </summary>
        public bool FileTransferInProgress => _fileStream != null;
        public event MessageReceivedEventHandler MessageReceivedEvent;

        private void OnMessageReceived(TcpMessage message)
        {
            MessageReceivedEvent?.Invoke(new MessageReceivedArgs(this, message));
        }

        /// <summary>
        /// Only the first path is opened, and it is created or truncated; the other paths receive
        /// copies when the transfer completes. Without paths, nothing is armed and
        /// FileTransferInProgress stays false.
        /// </summary>
        public void PrepareToReceiveFile(IFileTransferProtocol ftp)
        {
            var paths = ftp.GetFilePaths();
            if (paths == null || paths.Count == 0)
            {
                Logger.LogMessage(MessageLevel.Warning, "No file paths defined to receive incoming file!");
                return;
            }

            _fileStream = new FileStream(paths[0], FileMode.Create);
            _currentTransfer = ftp;
        }

        public ClientListener(TcpClient client, string nickname, int port, string message = "")
        {
            _client = client;
            _port = port;
            _welcomeMessage = message;
            // The thread is not started here; Start runs it.
            _clientReaderthread = new Thread(ClientReader)
            {
                Name = $"Tcp Server {nickname}",
                IsBackground = true
            };
        }

        /// <summary>
        /// Starts reading; called once the server has subscribed, so no message is raised unheard.
        /// </summary>
        public void Start()
        {
            _clientReaderthread.Start();
        }

        /// <summary>
        /// This method checks if a TCP connection is fully disconnected
        /// </summary>
        /// <param name="socket">The Socket</param>
        /// <returns>Whether the socket connection is still active</returns>
        private static bool IsConnected(Socket socket)
        {
            // Polls for one microsecond; a socket that is ready to read but has no data waiting
            // means the peer closed the connection.
            if (socket.Poll(1, SelectMode.SelectRead) && socket.Available == 0)
            {
                return false;
            }

            return socket.Connected;
        }

        private void ClientReader()
        {
            // An empty welcome text is replaced by a default that names the port.
            if (_welcomeMessage == "")
            {
                _welcomeMessage = $"Welcome to port {_port}.  Type Help to see options. \r\n\r\n";
            }

            SendMessage(_welcomeMessage);

            var totalBytesRead = 0;
            // Each received chunk is handled one byte at a time through blob, so file bytes and
            // typed characters share one path; totalBytesRead spans chunks for a single transfer.
            var bytes = new byte[32768];
            var blob = new byte[1];
            try
            {
                using (var strm = _client.GetStream())
                {
                    while (IsConnected(_client.Client))
                    {
                        int i;
                        // Read blocks until data arrives and returns 0 when the peer closes its
                        // side, which leads back to the connection check.
                        while ((i = strm.Read(bytes, 0, bytes.Length)) != 0)
                        {
                            for (var j = 0; j < i; j++)
                            {
                                blob[0] = bytes[j];

                                // In receive mode each byte bypasses line handling. With
                                // ExpectedBytes 5000, the 5000th byte closes the file, and any
                                // later bytes in the same chunk are treated as typed text.
                                if (_currentTransfer != null && _fileStream != null)
                                {
                                    _fileStream.Write(blob, 0, 1);
                                    totalBytesRead++;
                                    Logger.LogMessage(MessageLevel.Debug, $"{totalBytesRead}, {_currentTransfer.ExpectedBytes}");

                                    if (totalBytesRead >= _currentTransfer.ExpectedBytes)
                                    {
                                        totalBytesRead = 0;
                                        // The file is closed before copying, so the copies get the
                                        // full content; each extra path is overwritten.
                                        _fileStream.Dispose();
                                        _fileStream = null;
                                        var finalPaths = _currentTransfer.GetFilePaths();
                                        for (var index = 1; index < finalPaths.Count; index++)
                                        {
                                            File.Copy(finalPaths[0], finalPaths[index], true);
                                        }

                                        SendMessage("Transfer Complete");
                                        _currentTransfer = null;
                                    }

                                    continue;
                                }

                                // back space key is pressed
                                if (blob[0] == 8)
                                {
                                    DeleteLastCharacter();
                                }
                                else if (blob[0] == 13)
                                {
                                    // Carriage return (13) completes the line; line feed (10) is
                                    // skipped below, so both CR and CRLF endings work, while LF
                                    // alone never submits a line.
                                    SetInboundMessage();
                                }
                                else if (blob[0] != 10 && blob[0] > 31 && blob[0] <= 126 && blob[0] != 39)
                                {
                                    // Only printable ASCII from 32 to 126 is kept, except the
                                    // apostrophe (39); tabs and other control bytes are dropped.
                                    var text = Encoding.ASCII.GetString(new[] { blob[0] });
                                    _currentMessage.Append(text);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception, such as a read on a stream that Terminate has closed, ends the
                // reader with this log entry.
                Logger.LogMessage(MessageLevel.Info, "Lost connectivity with client", this);
            }

            // Reached both after a normal close and after an error.
            Terminate();
        }

        /// <summary>
        /// Runs on the reader thread when it ends and can also be called by TcpServer.Terminate;
        /// each call raises ClosedEvent, so the server drops this listener.
        /// </summary>
        public void Terminate()
        {
            // A transfer cut off by the disconnect ends here, so its file is released.
            _fileStream?.Dispose();
            _fileStream = null;
            if (_client != null)
            {
                if (_client.Connected)
                {
                    _client.Close();
                }

                _client.Dispose();
            }

            ClosedEvent?.Invoke(this);
        }

        private void OnClosed()
        {
            ClosedEvent?.Invoke(this);
        }

        private void SetInboundMessage()
        {
            var rawText = _currentMessage.ToString().Trim();

            var message = new TcpMessage();
            // A line starting with { is passed whole as the payload of the pseudo-command JSON.
            if (rawText.StartsWith("{"))
            {
                message.Command = "JSON";
                message.Payload = rawText;

                Logger.LogMessage(MessageLevel.Debug, "Received JSON Message");
            }
            else
            {
                // Splits on single spaces only to find the command; the payload is the raw text
                // after the first space. For example, "SET  5 x" gives command SET and payload " 5
                // x", which CheckArguments trims later. An empty line gives an empty command,
                // which TcpServer ignores.
                var parts = rawText.Split(' ');
                if (parts.Length == 1)
                {
                    message.Command = parts[0];
                    message.Payload = string.Empty;
                }
                else if (parts.Length > 1)
                {
                    message.Command = parts[0];
                    message.Payload = rawText.Substring(parts[0].Length + 1);
                    message.Payload = message.Payload.Replace("\r", "");
                    message.Payload = message.Payload.Replace("\n", "");
                }

                Logger.LogMessage(MessageLevel.Debug, $"Received Message {rawText}");
            }

            // Cleared before the event is raised; handlers run on this reader thread.
            _currentMessage.Clear();
            OnMessageReceived(message);
        }

        private void DeleteLastCharacter()
        {
            if (_currentMessage.Length > 0)
            {
                _currentMessage.Remove(_currentMessage.Length - 1, 1);
            }
        }

        /// <summary>
        /// Sends the first file's bytes raw in 1024-byte chunks, with no length prefix or
        /// terminator, on the caller's thread; the network stream is not disposed here.
        /// </summary>
        public void SendFile(List<string> paths)
        {
            if (paths == null || paths.Count == 0)
            {
                Logger.LogMessage(MessageLevel.Warning, "No file to send defined for transfer", this);
                return;
            }

            if (paths.Count > 1)
            {
                Logger.LogMessage(MessageLevel.Info, "Only 1 file can be send at a time.  Ignoring additional file paths.", this);
            }

            var stream = _client.GetStream();

            using (var fileStream = File.OpenRead(paths[0]))
            {
                int length;
                while ((length = fileStream.Read(_buffer, 0, _buffer.Length)) > 0)
                {
                    stream.Write(_buffer, 0, length);
                }
            }
        }

        /// <summary>
        /// Appends CRLF and encodes as ASCII, so non-ASCII characters arrive as '?'. Only
        /// IOException is caught and logged; other exceptions, such as GetStream on a closed
        /// client, reach the caller.
        /// </summary>
        public void SendMessage(string serverMessage)
        {
            serverMessage = $"{serverMessage}\r\n";
            try
            {
                var stream = _client.GetStream();
                if (stream.CanWrite)
                {
                    var serverMessageAsByteArray = Encoding.ASCII.GetBytes(serverMessage);
                    stream.Write(serverMessageAsByteArray, 0, serverMessageAsByteArray.Length);
                    Logger.LogMessage(MessageLevel.Debug, $"Server sent {serverMessage}");
                }
            }
            catch (IOException socketException)
            {
                Logger.LogMessage(MessageLevel.Warning, "Socket exception: " + socketException);
            }
        }
    }
}
