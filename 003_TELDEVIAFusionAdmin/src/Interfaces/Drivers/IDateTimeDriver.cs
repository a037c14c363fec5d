/*
 * Declares the driver operations that set the system clock and time zone.
 */
using System;

namespace TELDEVIA.Fusion.Admin.Interfaces.Drivers
{
    public interface IDateTimeDriver
    {
        void SetDateTime(DateTime dateTime);
        void SetTimeZone(TimeZoneInfo timeZone);
    }
}
