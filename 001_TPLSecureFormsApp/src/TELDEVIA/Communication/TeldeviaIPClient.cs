using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.Communication
{
    /// <summary>
    /// One TCP connection to an instrument, which takes a JSON command per line and answers each
    /// with a JSON line {"Result": "OK" or "ERROR", "Data": ...}.
    /// </summary>
    public class TeldeviaIPClient
    {
        private TcpClient tcpClient;
        private StreamReader reader;

        public TeldeviaIPClient(IPAddress address, int port)
        {
            IPAddress = address;
            Port = port;
        }

        public IPAddress IPAddress { get; }

        public int Port { get; }

        public Task ConnectAsync()
        {
            tcpClient = new TcpClient();
            return tcpClient.ConnectAsync(IPAddress, Port);
        }

        /// <summary>
        /// Connects; throws when the instrument does not accept within the timeout.
        /// </summary>
        public void Connect(int timeoutMs)
        {
            if (!ConnectAsync().Wait(timeoutMs))
            {
                Close();
                throw new TimeoutException("No answer from " + IPAddress);
            }
        }

        /// <summary>
        /// Sends one command and returns the Data of the instrument's answer; throws when the
        /// instrument answers with an error or not within the timeout.
        /// </summary>
        public JToken Request(CCJSONCommandType type, CCJSONCommandElements element, object data = null, int timeoutMs = 5000)
        {
            if (reader == null)
            {
                reader = new StreamReader(tcpClient.GetStream(), Encoding.ASCII);
            }
            tcpClient.ReceiveTimeout = timeoutMs;

            var command = new JObject
            {
                ["CommandType"] = type.ToString(),
                ["CommandElement"] = element.ToString(),
                ["Data"] = data == null ? null : JToken.FromObject(data, TELDEVIA_JSON_IPCommunication.Serializer)
            };
            // The instrument reads printable ASCII but the apostrophe, up to a carriage return.
            var text = new StringWriter();
            command.WriteTo(new JsonTextWriter(text) { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            byte[] line = Encoding.ASCII.GetBytes(text.ToString().Replace("'", "\\u0027") + "\r");
            tcpClient.GetStream().Write(line, 0, line.Length);

            string answer;
            do
            {
                // Lines before the answer (the greeting on connect) are skipped.
                answer = reader.ReadLine();
                if (answer == null)
                    throw new IOException("The instrument closed the connection");
            } while (!answer.StartsWith("{"));

            // Dates and times are read by the type they are read into, with their offset.
            JObject reply = JObject.Load(new JsonTextReader(new StringReader(answer)) { DateParseHandling = DateParseHandling.None });
            if ((string)reply["Result"] != "OK")
                throw new InvalidOperationException(element + ": " + reply["Data"]);
            return reply["Data"];
        }

        public void Close()
        {
            tcpClient?.Close();
            reader = null;
        }
    }
}
