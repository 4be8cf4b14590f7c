// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.Globalization;

namespace Jalbeno.Framework.Tools;

// Weeks run from Monday to Sunday (ISO 8601).
public static class DateTimeExtensions
{
    public static DateTime GetLastDayInMonth(this DateTime date) => new(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));

    public static DateTime GetFirstDayInWeek(this DateTime date) => date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));

    public static DateTime GetLastDayInWeek(this DateTime date) => date.GetFirstDayInWeek().AddDays(6);

    public static YearWeek GetYearWeek(this DateTime date) => new(ISOWeek.GetYear(date), ISOWeek.GetWeekOfYear(date));
}
