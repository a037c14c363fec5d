/*
 * Drives a TcpModule over a real loopback socket. The constructor starts the server on a free
 * port, pumps its DoSlowWork on a background thread, and connects one client that must receive the
 * welcome line first. Tests register Protocol objects in the server's Ledger, send command lines
 * with Ask and match the returned text. They cover parsing, help, argument errors, JSON lines and
 * file transfer in both directions. Dispose stops the pump before terminating the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TELDEVIA.Fusion.TcpServer.Args;
using TELDEVIA.Fusion.TcpServer.Interfaces;
using TELDEVIA.Fusion.TcpServer.Modules;
using Xunit;

namespace Tests
{
    public class TcpServerTests : IDisposable
    {
        /// <summary>
        /// A test command. Execute keeps the payload it was given, so a null Payload shows the
        /// command never ran, and GetResponse echoes it as "&lt;command&gt; done: &lt;payload&gt;".
        /// The file transfer members let a test mark the command as sending or receiving files.
        /// </summary>
        private class Protocol : TcpIncomingPacketProtocol, IFileTransferProtocol
        {
            private readonly string _command;
            public string Payload;
            public Protocol(string command, params TcpArgument[] args) { _command = command; Args.AddRange(args); }
            public override List<string> Commands => new List<string> { _command };
            public override void Execute(string command, string payload) => Payload = payload;
            public override string GetResponse() => $"{_command} done: {Payload}";
            protected override string GetHelpTextInternal() => "test command";
            public bool TransferFile { get; set; }
            public FileTransferType Type { get; set; }
            public int ExpectedBytes { get; set; }
            public List<string> Paths = new List<string>();
            public List<string> GetFilePaths() => Paths;
        }

        private readonly TcpModule _server;
        private readonly TcpClient _client;
        private readonly Thread _pump;
        private volatile bool _running = true;

        public TcpServerTests()
        {
            // Listening on port 0 lets the OS pick a free port, which is read and then released
            // for the server to bind.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = new TcpModule("test", IPAddress.Loopback, port, "welcome " + port);
            _server.InitializeModule();
            // The server makes progress only when DoSlowWork is called, so this thread calls it
            // every 10 ms until Dispose clears the volatile flag.
            _pump = new Thread(() => { while (_running) { _server.DoSlowWork(); Thread.Sleep(10); } }) { IsBackground = true };
            _pump.Start();
            _client = new TcpClient();
            var deadline = DateTime.Now.AddSeconds(5);
            while (true)
            {
                // The server may not be listening yet, so refused connects are retried every 50
                // ms; after 5 s the exception filter lets the SocketException escape.
                try { _client.Connect(IPAddress.Loopback, port); break; }
                catch (SocketException) when (DateTime.Now < deadline) { Thread.Sleep(50); }
            }
            // With a read timeout, a missing reply makes Read throw instead of blocking the test
            // forever.
            _client.GetStream().ReadTimeout = 5000;
            Assert.Equal("welcome " + port + "\r\n", ReadUntil("\r\n"));
        }

        public void Dispose()
        {
            // The pump is stopped and joined before Terminate, so DoSlowWork is not running while
            // the server shuts down.
            _running = false;
            _pump.Join(5000);
            _server.Terminate();
            _client.Close();
        }

        private void Send(string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            _client.GetStream().Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Collects received text until expected appears, the peer closes (0 bytes) or the read
        /// times out (IOException). It returns everything read, which can run past expected, so
        /// callers check with Contains.
        /// </summary>
        private string ReadUntil(string expected)
        {
            var received = new StringBuilder();
            var buffer = new byte[4096];
            while (!received.ToString().Contains(expected))
            {
                int n;
                try { n = _client.GetStream().Read(buffer, 0, buffer.Length); }
                catch (IOException) { break; }
                if (n == 0) break;
                received.Append(Encoding.ASCII.GetString(buffer, 0, n));
            }
            return received.ToString();
        }

        private string Ask(string line, string expected)
        {
            Send(line + "\r\n");
            return ReadUntil(expected);
        }

        [Fact]
        public void TerminateStopsListening()
        {
            // After Terminate the port no longer accepts connections, so connecting throws.
            _server.Terminate();
            Assert.Throws<SocketException>(() => new TcpClient().Connect(IPAddress.Loopback, _server.Port));
        }

        [Fact]
        public void RegisteredProtocolAnswersCommandLine()
        {
            var protocol = new Protocol("set", new IntTcpArgument(0, 10), new StringTcpArgument());
            _server.Ledger.Protocols.Add(protocol);

            // The command word matches regardless of case, and extra spaces between arguments are
            // collapsed. The quoted string stays one argument with its quotes, so the payload
            // becomes 7 "a b".
            Assert.Contains("set done: 7 \"a b\"", Ask("SET  7   \"a b\"", "done"));
            Assert.Equal("7 \"a b\"", protocol.Payload);
        }

        [Fact]
        public void HelpListsCommandsGroupsAndArguments()
        {
            _server.Ledger.Protocols.Add(new Protocol("set", new IntTcpArgument(0, 10) { Description = "level" }));
            _server.Ledger.AddToGroup("sensor", new Protocol("zero"));

            // A group shows in the menu with a trailing *, which this read waits for. "help" plus
            // a command gives that command's argument lines, and "help" plus a group lists the
            // group's commands.
            var menu = Ask("help", "sensor*");
            Assert.Contains("Help Menu: \r\nset\r\n", menu);
            Assert.Contains("[0]: Int: [0:10] level", Ask("help set", "level"));
            Assert.Contains("zero", Ask("help sensor", "zero"));
        }

        [Fact]
        public void UnknownCommandIsReported()
        {
            Assert.Contains("ERROR!!! command foo not recognized!", Ask("foo 1 2", "recognized!"));
        }

        [Theory]
        [InlineData("int", "abc", "Error! Argument abc must be an integer!")]
        [InlineData("int", "11", "Error! Value 11 must be between 0 and 10")]
        [InlineData("float", "1.x", "Error! Argument 1.x must be")]
        [InlineData("float", "-2.5", "Error! Value -2.5 must be between -1 and 1")]
        [InlineData("date", "notadate", "Error! Could not parse DateTime.")]
        [InlineData("string", "a b", "Error! Expected less arguments.")]
        [InlineData("string", "", "Error! Expected more arguments.")]
        [InlineData("options", "blue", "Error! blue not an accepted option")]
        public void ArgumentsRefuseBadValues(string type, string value, string error)
        {
            TcpArgument arg = type == "int" ? new IntTcpArgument(0, 10)
                : type == "float" ? new FloatTcpArgument(-1, 1)
                : type == "date" ? new DateTcpArgument()
                : type == "string" ? (TcpArgument)new StringTcpArgument()
                : new StringLimitedOptionsTcpArgument("Red", "Green");
            var protocol = new Protocol("cmd", arg);
            _server.Ledger.Protocols.Add(protocol);

            // Trim makes the empty value send a bare "cmd", which gives the missing-argument
            // error; "a b" without quotes counts as two arguments for one string argument.
            Assert.Contains(error, Ask(("cmd " + value).Trim(), "Error!"));
            // A refused argument stops the command before Execute, so Payload stays null.
            Assert.Null(protocol.Payload);
        }

        [Fact]
        public void LineStartingWithBraceReachesJsonProtocol()
        {
            // A line beginning with { is handed whole to the protocol registered as JSON, so its
            // payload is the raw line.
            var json = new Protocol("JSON", new StringTcpArgument { Repeat = 0 });
            _server.Ledger.Protocols.Add(json);

            Assert.Contains("JSON done", Ask("{\"cmd\": \"get\", \"id\": 3}", "JSON done"));
            Assert.Equal("{\"cmd\": \"get\", \"id\": 3}", json.Payload);
        }

        [Fact]
        public void FilesAreSentAndReceived()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                var source = Path.Combine(dir, "out.txt");
                File.WriteAllText(source, "FILE-CONTENT");
                var send = new Protocol("get") { TransferFile = true, Type = FileTransferType.Send, Paths = { source } };
                var receive = new Protocol("put")
                {
                    TransferFile = true, Type = FileTransferType.Receive, ExpectedBytes = 5,
                    Paths = { Path.Combine(dir, "in.bin"), Path.Combine(dir, "copy.bin") }
                };
                _server.Ledger.Protocols.Add(send);
                _server.Ledger.Protocols.Add(receive);

                // Reading up to "get done" also collects the file content sent for the command.
                Assert.Contains("FILE-CONTENT", Ask("get", "get done"));

                Send("put\r\n");
                // The pause lets the server switch the connection to receiving before the raw
                // bytes arrive, so they are not read as a command line.
                Thread.Sleep(1000);
                // Exactly ExpectedBytes (5) bytes with no line ending; both paths in Paths must
                // end up holding them.
                Send("ABCDE");
                Assert.Contains("Transfer Complete", ReadUntil("Transfer Complete"));
                Assert.Equal("ABCDE", File.ReadAllText(Path.Combine(dir, "in.bin")));
                Assert.Equal("ABCDE", File.ReadAllText(Path.Combine(dir, "copy.bin")));
                // The protocol's own response comes after the transfer report.
                Assert.Contains("put done", ReadUntil("put done"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
