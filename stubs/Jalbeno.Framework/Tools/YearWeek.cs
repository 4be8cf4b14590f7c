// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.Globalization;

namespace Jalbeno.Framework.Tools;

// An ISO 8601 week of a year.
public class YearWeek
{
    public YearWeek(int year, int week)
    {
        Year = year;
        Week = week;
    }

    public int Year { get; }

    public int Week { get; }

    // Monday to Sunday of the week.
    public Zeitraum Period
    {
        get
        {
            var monday = ISOWeek.ToDateTime(Year, Week, DayOfWeek.Monday);
            return new Zeitraum(monday, monday.AddDays(6));
        }
    }
}
