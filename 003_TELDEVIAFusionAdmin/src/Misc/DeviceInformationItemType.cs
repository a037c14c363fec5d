/*
 * Defines device information kinds as typed constants, each pairing an integer Value with a
 * Description that ToString returns. The five instances defined here are numbered 0 to 4. Equality
 * is not overridden, so two instances compare equal only when they are the same object. Compare
 * against these static fields or compare by Value.
 */
namespace TELDEVIA.Fusion.Admin.Misc
{
    public class DeviceInformationItemType
    {
        public int Value { get; private set; }
        public string Description { get; private set; }

        public DeviceInformationItemType(int value, string description)
        {
            Value = value;
            Description = description;
        }

        public override string ToString()
        {
            return Description;
        }

        public static readonly DeviceInformationItemType ModelNumber = new DeviceInformationItemType(0, "ModelNumber");
        public static readonly DeviceInformationItemType SerialNumber = new DeviceInformationItemType(1, "SerialNumber");
        public static readonly DeviceInformationItemType IpAddress = new DeviceInformationItemType(2, "IpAddress");
        public static readonly DeviceInformationItemType Gateway = new DeviceInformationItemType(3, "Gateway");
        public static readonly DeviceInformationItemType Version = new DeviceInformationItemType(4, "Version");

    }
}
