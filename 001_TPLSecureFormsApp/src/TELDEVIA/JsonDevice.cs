using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TELDEVIA.CC.Core.DataModels.CCDisk;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.Communication;
using TrakProLiteClassLibrary;

namespace TELDEVIA
{
    /// <summary>
    /// An instrument reached with JSON commands: what it reports about itself (DeviceInfo), the
    /// configuration read from it and the sample records downloaded from it.
    /// </summary>
    public class JsonDevice : IInstrument
    {
        public string Name { get; set; }

        public string SerialNumber { get; set; }

        public string ModelNumber { get; set; }

        public uint NumberOfChannels { get; set; }

        public int[] ChannelSizes { get; set; }

        [JsonIgnore]
        public decimal[] CalibratedCutPointSizesMicrometres => ChannelSizes.Select(size => size / 1000m).ToArray();

        public decimal FlowRateLitresPerMinute { get; set; }

        public int RecipeLabelLength { get; set; }

        public bool Locked { get; set; }

        /// <summary>Number of zone, location and workflow slots of the instrument.</summary>
        public int MaxZones { get; set; }

        public int MaxLocations { get; set; }

        public int MaxWorkflows { get; set; }

        /// <summary>Number of user accounts the instrument takes.</summary>
        public int MaxUsers { get { return Users.MaxUsers; } set { Users.MaxUsers = value; } }

        [JsonIgnore]
        public bool HasZones => Zones.Count > 0;

        [JsonIgnore]
        public bool HasWorkflows => Workflows.Count > 0;

        [JsonIgnore]
        public UserList Users { get; } = new UserList();

        [JsonIgnore]
        public ZoneList Zones { get; } = new ZoneList();

        [JsonIgnore]
        public LocationList Locations { get; } = new LocationList();

        [JsonIgnore]
        public WorkflowList Workflows { get; } = new WorkflowList();

        /// <summary>The downloaded sample records; each record is a JsonSampleRecord.</summary>
        [JsonIgnore]
        public List<Sample> Samples { get; } = new List<Sample>();

        /// <summary>The open connection to the instrument.</summary>
        [JsonIgnore]
        public TeldeviaIPClient Client { get; set; }
    }
}
