/*
 * Contract for a named location tied to a zone, with validity, lock and modified flags.
 */
namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public interface ILocation
    {
        string Name { get; set;  }

        int LocationId { get; }

        int ZoneId { get; set; }

        bool IsValid { get; }

        bool Locked { get; set; }

        bool Modified { get; set; }
    }
}
