/*
 * Describes the JSON shape of a device version report: two overall build strings, plus one
 * version, commit and tag record for each software component, mapped from the JSON keys given in
 * the attributes. A component absent from the JSON stays null, so readers must check each one
 * before use.
 */
using Newtonsoft.Json;

namespace TELDEVIA.Fusion.Admin.Modules.DeviceAdmin
{
    public class DeviceVersion
    {
        [ JsonProperty("buildString") ]
        public string BuildString { get; set; }

        [ JsonProperty("engBuildString") ]
        public string EngBuildString { get; set; }
        
        [ JsonProperty("realtime") ]
        public DeviceComponentVersion Realtime { get; set; }

        [ JsonProperty("boot-m4") ]
        public DeviceComponentVersion BootM4 { get; set; }

        [ JsonProperty("msrsvc") ]
        public DeviceComponentVersion MeasurementService { get; set; }

        /// <summary>
        /// The JSON key "mono" maps onto the property named Application, so renaming either side
        /// breaks deserialization of this field.
        /// </summary>
        [ JsonProperty("mono") ]
        public DeviceComponentVersion Application { get; set; }

        [ JsonProperty("uboot") ]
        public DeviceComponentVersion UBoot { get; set; }

        [ JsonProperty("device-tree") ]
        public DeviceComponentVersion DeviceTree { get; set; }

        [ JsonProperty("yocto")]
        public DeviceComponentVersion Yocto { get; set; }
    }

    public class DeviceComponentVersion
    {
        [ JsonProperty("version") ]
        public string Version { get; set; }

        [ JsonProperty("commit") ]
        public string Commit { get; set; }

        [ JsonProperty("gitTag") ]
        public string GitTag { get; set; }
    }
}
