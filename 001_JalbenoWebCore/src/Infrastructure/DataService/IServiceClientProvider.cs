using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;

namespace Jalbeno.WebCore.Infrastructure.DataService;

/// <summary>
/// Hands out proxies for the data service's contracts; see ServiceClientProvider.
/// </summary>
public interface IServiceClientProvider
{
    IServiceProxyWrapper<TServiceClient> GetServiceClient<TServiceClient>(string token = null, bool addDatabaseIdentifier = false) where TServiceClient : class;

    JalbenoDataServiceOptions GetServiceOptions();
}
