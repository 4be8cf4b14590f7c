/*
 * Bound from the "DataService" configuration section: the service base address and the options
 * used to build request headers.
 */
using Jalbeno.Framework.Authentication;

namespace Jalbeno.WebCore.Infrastructure.DataService;

public class DataServiceSettings
{
    public const string SectionName = "DataService";

    public string BaseAddress { get; set; }

    public JalbenoDataServiceOptionsConfiguration Options { get; set; }
}
