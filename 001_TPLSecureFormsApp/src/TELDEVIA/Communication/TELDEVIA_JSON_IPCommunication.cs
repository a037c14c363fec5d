using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using TELDEVIA.CC.Core.DataModels;
using TELDEVIA.CC.Core.DataModels.CCDisk;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Security.Accounts;
using TPLSecureFormsApp;
using TrakProLiteClassLibrary;

namespace TELDEVIA.Communication
{
    /// <summary>
    /// Finds instruments on the network and reads and writes their configuration and sample
    /// records with JSON commands (CCJSONCommandType x CCJSONCommandElements) over TCP.
    /// </summary>
    public class TELDEVIA_JSON_IPCommunication
    {
        /// <summary>Enums as names; roles' LocalString has only a protected default constructor.</summary>
        public static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
        });

        /// <summary>TCP port of the instruments' JSON command server (setting InstrumentPort).</summary>
        public int Port { get; set; } = int.Parse(ConfigurationManager.AppSettings["InstrumentPort"] ?? "7001");

        public int ScanTimeoutMs { get; set; } = 500;

        public int ConnectTimeoutMs { get; set; } = 3000;

        /// <summary>Raised with a ConnectEventMessage when an instrument is connected or disconnected.</summary>
        public event ObjectHandler ConnectEvent;

        /// <summary>
        /// Lists the instruments that answer at the addresses starting with ipPrefix (the missing
        /// parts tried from 1 to 254). A setting "ScanPrefix:" + ipPrefix scans another prefix instead.
        /// </summary>
        public List<TeldeviaIPClient> FindNewDevices(string ipPrefix)
        {
            ipPrefix = ConfigurationManager.AppSettings["ScanPrefix:" + ipPrefix] ?? ipPrefix;

            var found = new List<TeldeviaIPClient>();
            var candidates = Addresses(ipPrefix).Select(a => new TeldeviaIPClient(a, Port)).ToList();
            for (int i = 0; i < candidates.Count; i += 256)
            {
                // Up to 256 addresses are tried at once, each for at most ScanTimeoutMs.
                var batch = candidates.Skip(i).Take(256).ToList();
                var connects = batch.Select(c => c.ConnectAsync()).ToArray();
                Task.WhenAll(connects.Select(t => t.ContinueWith(_ => { }))).Wait(ScanTimeoutMs);
                for (int k = 0; k < batch.Count; k++)
                {
                    if (connects[k].Status == TaskStatus.RanToCompletion && Answers(batch[k]))
                        found.Add(batch[k]);
                    batch[k].Close();
                }
            }
            return found;
        }

        private static IEnumerable<IPAddress> Addresses(string prefix)
        {
            if (prefix.Split('.').Length >= 4)
                return new[] { IPAddress.Parse(prefix) };
            return Enumerable.Range(1, 254).SelectMany(n => Addresses(prefix + "." + n));
        }

        private bool Answers(TeldeviaIPClient client)
        {
            try
            {
                return client.Request(CCJSONCommandType.READ, CCJSONCommandElements.DeviceInfo, null, ScanTimeoutMs) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Connects to the instrument at address and reads its information, zones with their
        /// locations, workflows and users, then recordsToDownload sample records: the most recent,
        /// or those from record number recordIndex (1 = the first).
        /// </summary>
        public JsonDevice Connect(IPAddress address, bool downloadData, uint recordsToDownload, bool downloadRecentData, uint recordIndex)
        {
            var client = new TeldeviaIPClient(address, Port);
            client.Connect(ConnectTimeoutMs);
            try
            {
                JsonDevice device = client.Request(CCJSONCommandType.READ, CCJSONCommandElements.DeviceInfo).ToObject<JsonDevice>(Serializer);
                device.Client = client;

                device.Zones.AddRange(Enumerable.Range(0, device.MaxZones).Select(i => new JsonZone(i)));
                device.Locations.AddRange(Enumerable.Range(0, device.MaxLocations).Select(i => new ModbusMap2Location(i)));
                device.Workflows.AddRange(Enumerable.Range(0, device.MaxWorkflows).Select(i => new ModbusMap2Workflow(i)));

                // Zones come with their recipe and locations, a few zones per command.
                JArray zones;
                int start = 0;
                do
                {
                    zones = (JArray)client.Request(CCJSONCommandType.READ, CCJSONCommandElements.ZoneConfigurationData,
                        new { Start = start, Count = Zone.MaxZoneDataRecordReadsinJSON });
                    foreach (JToken z in zones)
                    {
                        JsonZone zone = z.ToObject<JsonZone>(Serializer);
                        device.Zones[zone.ZoneId] = zone;
                        foreach (ModbusMap2Location loc in z["Locations"].ToObject<List<ModbusMap2Location>>(Serializer))
                            device.Locations[loc.LocationId] = loc;
                    }
                    start += zones.Count;
                } while (zones.Count == Zone.MaxZoneDataRecordReadsinJSON);

                foreach (ModbusMap2Workflow workflow in client.Request(CCJSONCommandType.READ, CCJSONCommandElements.WorkflowData).ToObject<List<ModbusMap2Workflow>>(Serializer))
                    device.Workflows[workflow.WorkflowId] = workflow;
                device.Users.AddRange(client.Request(CCJSONCommandType.READ, CCJSONCommandElements.UserData).ToObject<List<UserAccount>>(Serializer));

                if (downloadData)
                {
                    object query = downloadRecentData
                        ? (object)new { SampleRecord = SampleRecord.LastRecordedSample, Count = recordsToDownload }
                        : new { SampleRecord = SampleRecord.SpecificIndex, Index = recordIndex, Count = recordsToDownload };
                    foreach (JToken s in client.Request(CCJSONCommandType.READ, CCJSONCommandElements.SampleRecordsData, query))
                        device.Samples.Add(new Sample(s["SampleRecord"].ToObject<JsonSampleRecord>(Serializer), (uint)s["SampleID"], (decimal)s["VolumeLitres"]));
                }

                ConnectEvent?.Invoke(new ConnectEventMessage(ConnectMessageId.Connected, device));
                return device;
            }
            catch (Exception)
            {
                client.Close();
                throw;
            }
        }

        public void Disconnect(JsonDevice device)
        {
            device.Client.Close();
            ConnectEvent?.Invoke(new ConnectEventMessage(ConnectMessageId.Disconnected, device));
        }

        /// <summary>
        /// Sends the configuration to the instrument: each zone with its recipe and locations (a
        /// free slot deletes the zone), then the workflows and the users.
        /// </summary>
        public void WriteConfiguration(JsonDevice device)
        {
            foreach (TELDEVIA.CC.Core.DataModels.Modbus.IZone zone in device.Zones)
            {
                if (zone.IsValid)
                {
                    var config = new ZoneConfig((ModbusMap2Zone)zone) { Recipe = zone.Recipe, Locations = device.Locations.GetAllFromZone(zone.ZoneId) };
                    device.Client.Request(CCJSONCommandType.WRITE, CCJSONCommandElements.ZoneConfigurationData, new[] { config });
                }
                else
                {
                    device.Client.Request(CCJSONCommandType.EXECUTE, CCJSONCommandElements.DeleteZoneId, new { zone.ZoneId });
                }
            }
            device.Client.Request(CCJSONCommandType.WRITE, CCJSONCommandElements.WorkflowData, device.Workflows.GetValid());
            device.Client.Request(CCJSONCommandType.WRITE, CCJSONCommandElements.UserData, device.Users);
        }
    }
}
