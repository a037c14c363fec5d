// Stand-in for the particle-counting instrument (a device that cannot be had here). It runs the
// project's own Fusion engine (DualThreadEngine, 004) with a TcpModule (010) on 127.0.0.1, whose
// TCP server turns a line that starts with '{' into the command "JSON". Each JSON command
// ({"CommandType": READ|WRITE|EXECUTE, "CommandElement": <CCJSONCommandElements>, "Data": ...})
// is answered from a device file that is loaded at start and written back on WRITE/EXECUTE.
// Usage: mono Instrument.exe [port (default 7001)] [device file (default Device.json beside the exe)]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.TcpServer.Args;
using TELDEVIA.Fusion.TcpServer.Modules;

namespace TELDEVIA.Instrument
{
    public class JsonCommandProtocol : TcpIncomingPacketProtocol
    {
        private readonly string deviceFile;
        private readonly JObject device;
        private string response = string.Empty;

        public JsonCommandProtocol(string deviceFile)
        {
            this.deviceFile = deviceFile;
            device = Parse(File.ReadAllText(deviceFile));
        }

        public override List<string> Commands => new List<string> { "JSON" };

        // The whole line is one JSON document, not a list of arguments.
        public override bool CheckArguments(ref string payload, string command, out string answer)
        {
            answer = "OK";
            return true;
        }

        public override void Execute(string command, string payload)
        {
            JObject request = null;
            try
            {
                request = Parse(payload);
                var data = Answer((string)request["CommandType"], (string)request["CommandElement"], request["Data"]);
                response = Reply(request, "OK", data);
            }
            catch (Exception ex)
            {
                response = Reply(request, "ERROR", ex.Message);
            }
        }

        // Dates and times stay as the text they were written with.
        private static JObject Parse(string json)
        {
            return JObject.Load(new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None });
        }

        private static string Reply(JObject request, string result, JToken data)
        {
            var reply = new JObject
            {
                ["CommandType"] = request?["CommandType"],
                ["CommandElement"] = request?["CommandElement"],
                ["Result"] = result,
                ["Data"] = data
            };
            // One line of plain ASCII, as the TCP server sends.
            var text = new StringWriter();
            reply.WriteTo(new JsonTextWriter(text) { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            return text.ToString();
        }

        private JToken Answer(string type, string element, JToken data)
        {
            if (!device.ContainsKey(element) && type != "EXECUTE")
                throw new InvalidOperationException("Unknown element " + element);

            var items = device[element] as JArray;
            switch (type)
            {
                case "READ":
                    if (element == "SampleRecordsData")
                    {
                        // LastRecordedSample: the most recent Count records; SpecificIndex: Count
                        // records from record number Index (1 = the first).
                        int count = (int)data["Count"];
                        int start = (string)data["SampleRecord"] == "SpecificIndex"
                            ? (int)data["Index"] - 1
                            : Math.Max(0, items.Count - count);
                        return new JArray(items.Skip(start).Take(count));
                    }
                    if (element == "ZoneConfigurationData" && data != null)
                        return new JArray(items.Skip((int)data["Start"]).Take((int)data["Count"]));
                    return device[element];

                case "WRITE":
                    if (element == "ZoneConfigurationData")
                    {
                        // Zones are written one at a time and replace the zone with the same id.
                        foreach (JObject zone in (JArray)data)
                        {
                            items.Where(z => (int)z["ZoneId"] == (int)zone["ZoneId"]).ToList().ForEach(z => z.Remove());
                            items.Add(zone);
                        }
                    }
                    else
                    {
                        device[element] = data;
                    }
                    break;

                case "EXECUTE":
                    if (element != "DeleteZoneId")
                        throw new InvalidOperationException("Not supported: " + element);
                    var zones = (JArray)device["ZoneConfigurationData"];
                    zones.Where(z => (int)z["ZoneId"] == (int)data["ZoneId"]).ToList().ForEach(z => z.Remove());
                    break;

                default:
                    throw new InvalidOperationException("Unknown command type " + type);
            }
            File.WriteAllText(deviceFile, device.ToString());
            return null;
        }

        public override string GetResponse()
        {
            return response;
        }

        protected override string GetHelpTextInternal()
        {
            return "A JSON command line: {\"CommandType\":...,\"CommandElement\":...,\"Data\":...}";
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 7001;
            string deviceFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device.json");

            var tcp = new TcpModule("Instrument", IPAddress.Loopback, port);
            tcp.Ledger.Protocols.Add(new JsonCommandProtocol(deviceFile));

            DualThreadEngine.SlowWorkTimeBetweenLoops = 5;
            DualThreadEngine.AddModule(tcp);
            DualThreadEngine.InitializeEngine();
            DualThreadEngine.StartEngine();

            Console.WriteLine($"Instrument stand-in listening on 127.0.0.1:{port} ({deviceFile})");
            DualThreadEngine.TerminateApplicationEvent.WaitOne();
        }
    }
}
