// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.SystemService.Contracts.DataContracts;
using Jalbeno.WCF.SystemService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

public class SystemService : ISystemService
{
    public ServiceInfo GetServiceInfo()
    {
        var store = DataStore.Instance;
        return new ServiceInfo
        {
            ServiceVersion = typeof(SystemService).Assembly.GetName().Version?.ToString(),
            Tag = store.ServiceTag,
            DatabaseIdentifier = store.DatabaseIdentifier
        };
    }

    // The stand-in's cache is the lookups: they are read anew from the seed.
    public void ClearCache() => DataStore.Instance.ReloadLookups();
}
