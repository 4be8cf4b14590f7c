// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.Tools;

// A period of days; a missing bound leaves the period open on that side.
public class Zeitraum
{
    public Zeitraum(DateTime? start, DateTime? end)
    {
        Start = start ?? DateTime.MinValue;
        End = end ?? DateTime.MaxValue;
    }

    public DateTime Start { get; }

    public DateTime End { get; }

    // Every day from Start to End, both included.
    public IEnumerable<DateTime> Days
    {
        get
        {
            for (var day = Start.Date; day <= End.Date; day = day.AddDays(1))
            {
                yield return day;
            }
        }
    }
}
