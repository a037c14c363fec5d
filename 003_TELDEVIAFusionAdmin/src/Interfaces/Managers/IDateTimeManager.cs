/*
 * Declares a manager that sets the date, time and time zone, and raises a date-time change event
 * and a tick event.
 */
using System;
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces.Managers
{
    public interface IDateTimeManager
    {
        event VoidHandler DateTimeChangedEvent;
        event VoidHandler TickEvent;

        void SetTimeZone(TimeZoneInfo timeZoneInfo);
        void SetDateTime(DateTime dateTime);
    }
}
