// Stand-in for the instrument's date/time driver (IDateTimeDriver): the device sets its OS clock
// and time zone; here the values are only kept and printed, the machine's clock is left alone.
using System;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;

namespace Stubs.AdminDrivers
{
    public class DateTimeDriver : IDateTimeDriver
    {
        public DateTime? DateTime { get; private set; }
        public TimeZoneInfo TimeZone { get; private set; }

        public void SetDateTime(DateTime dateTime)
        {
            DateTime = dateTime;
            Console.WriteLine($"date/time set to {dateTime:s}");
        }

        public void SetTimeZone(TimeZoneInfo timeZone)
        {
            TimeZone = timeZone;
            Console.WriteLine($"time zone set to {timeZone.Id}");
        }
    }
}
