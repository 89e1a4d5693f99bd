using System;

namespace Core.Common
{
    // Dates are stored as the ticks of a UTC time, in the project database and in atomic.scribbler.
    public static class DateHelper
    {
        public static long CurrentDateTimeUtc()
        {
            return DateTime.UtcNow.Ticks;
        }

        public static DateTime ConvertLongDateToDateTime(long date)
        {
            return new DateTime(date, DateTimeKind.Utc).ToLocalTime();
        }

        public static DateTime ConvertLongDateToDateTimeNotUtc(long date)
        {
            return new DateTime(date, DateTimeKind.Local);
        }

        public static string ConvertToLocalString(this DateTime date, bool showTime)
        {
            return showTime ? $"{date.ToShortDateString()} {date.ToShortTimeString()}" : date.ToShortDateString();
        }
    }
}
