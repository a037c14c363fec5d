/*
 * Models one Wi-Fi network row read from a line of text, along with copies of it. ParseText
 * matches the line with one regular expression, converts channel and signal to numbers, and
 * returns null for any row it cannot use.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using TELDEVIA.Fusion.Core.Logging;

namespace TELDEVIA.Fusion.Admin.Modules.Wifi
{
    public class AccessPoint
    {
        public static AccessPoint ParseText(string line)
        {
            try
            {
                // Group 1 is the leading in-use marker plus the SSID, group 2 is the mode, group 4
                // the channel, group 5 the rate ending in "t/s", group 6 the signal, group 7 the
                // run of '*' bars and group 8 the security text. For example, "* MyNet  Infra  6
                // 54 Mbit/s  70  ***  WPA2" gives in use, MyNet, Infra, 6, "54 Mbit/s", 70, 3 bars
                // and WPA2.
                var regex = new Regex(@"(.*?) *((\w|-)+) *(\d+) * (\d.*t\/s) *(\d+) *(\*+) *(.*)");
                var match = regex.Match(line);
                // When the line does not match, group 1 is empty and indexing [0] throws, which
                // the catch turns into null; a row whose first character is not '*' gives InUse
                // false.
                var inUseString = match.Groups[1].Value[0].ToString();
                var ssid = match.Groups[1].Value.Substring(1).Trim();
                var mode = match.Groups[2].Value;
                var channelString = match.Groups[4].Value;
                var rate = match.Groups[5].Value;
                var signalString = match.Groups[6].Value;
                var securitySymbols = match.Groups[7].Value;
                var security = match.Groups[8].Value;

                int channel;
                if (!int.TryParse(channelString, out channel))
                {
                    Logger.LogMessage(MessageLevel.Error, "Throwing null because of chan " + channelString, line);
                    return null;
                }

                int signal;
                if (!int.TryParse(signalString, out signal))
                {
                    Logger.LogMessage(MessageLevel.Error, "Throwing null because of signal " + signalString, line);
                    return null;
                }

                if (string.IsNullOrWhiteSpace(ssid) || ssid.Trim() == "--")
                {
                    Logger.LogMessage(MessageLevel.Error, "Throwing null because of ssid " + ssid, line);
                    return null;
                }

                return new AccessPoint()
                {
                    InUse = inUseString.Contains("*"),
                    SSID = ssid,
                    Mode = mode,
                    Channel = channel,
                    Rate = rate,
                    Signal = signal,
                    Bars = securitySymbols.Count(x => x == '*'),
                    Security = security,
                };

            }
            catch (Exception ex)
            {
                Logger.LogMessage(MessageLevel.Error, "Caught exception parsing line");
                Logger.LogMessage(MessageLevel.Error, line);
                Logger.LogMessage(MessageLevel.Error, ex.Message);
            }
            return null;
        }

        /// <summary>
        /// string.Copy throws on null, so all four strings must be set, which ParseText always
        /// does; a default-constructed instance cannot be copied until they are assigned.
        /// </summary>
        public AccessPoint(AccessPoint copied)
        {
            InUse = copied.InUse;
            Channel = copied.Channel;
            Signal = copied.Signal;
            Bars = copied.Bars;
            SSID = string.Copy(copied.SSID);
            Mode = string.Copy(copied.Mode);
            Rate = string.Copy(copied.Rate);
            Security = string.Copy(copied.Security);
        }

        public AccessPoint()
        {

        }

        public override string ToString()
        {
            return SSID;
        }

        public bool InUse { get; set; }
        public string SSID { get; set; }
        public string Mode { get; set; }
        public int Channel { get; set; }
        public string Rate { get; set; }
        public int Signal { get; set; }
        public int Bars {get; set; }
        public string Security { get; set; }
        public bool IsConnected => InUse;
    }
}
