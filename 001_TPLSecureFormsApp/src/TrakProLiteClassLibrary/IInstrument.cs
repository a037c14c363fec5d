using TELDEVIA.CC.Core.DataModels.Modbus;

namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// An instrument as the program holds it once connected: what it reports about itself and its
    /// configuration (users, zones, locations, workflows), each list with the instrument's slots.
    /// </summary>
    public interface IInstrument
    {
        string Name { get; }

        UserList Users { get; }

        ZoneList Zones { get; }

        LocationList Locations { get; }

        WorkflowList Workflows { get; }

        /// <summary>Channel sizes in nanometres, smallest first.</summary>
        int[] ChannelSizes { get; }

        /// <summary>The channel sizes in micrometres.</summary>
        decimal[] CalibratedCutPointSizesMicrometres { get; }

        uint NumberOfChannels { get; }

        decimal FlowRateLitresPerMinute { get; }

        /// <summary>Longest zone or location name the instrument takes.</summary>
        int RecipeLabelLength { get; }

        /// <summary>True while the instrument's configuration may not be changed.</summary>
        bool Locked { get; }

        bool HasZones { get; }

        bool HasWorkflows { get; }
    }
}
