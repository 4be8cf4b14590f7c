// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.Tools;

public static class ts_DateTime
{
    // The day that time-only values are placed on (the OLE automation base date).
    public static Zeitraum BaseDatePeriod { get; } = new(new DateTime(1899, 12, 30), new DateTime(1899, 12, 30));

    // The latest day on or before the date that falls on the weekday.
    public static DateTime GetLastWeekday(DateTime date, DayOfWeek dayOfWeek)
    {
        return date.Date.AddDays(-(((int)date.DayOfWeek - (int)dayOfWeek + 7) % 7));
    }

    // The earliest day on or after the date that falls on the weekday.
    public static DateTime GetNextWeekday(DateTime date, DayOfWeek dayOfWeek)
    {
        return date.Date.AddDays(((int)dayOfWeek - (int)date.DayOfWeek + 7) % 7);
    }
}
