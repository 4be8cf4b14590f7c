/*
 * Builds WCF service proxies for interface contracts from the DataService configuration section.
 * GetServiceClient binds that section again on every call, derives a path from the contract type
 * and joins it to the base address. It then passes the address to ServiceProxyFactory, and
 * GetServiceProxy adds a JWT header behavior when a token is given and a database identifier
 * header behavior when one is requested. The database identifier is fetched through a second proxy
 * for ISystemService that has no token, so requesting it costs an extra service call.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using Microsoft.Extensions.Configuration;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.WCF.SystemService.Contracts.ServiceContracts;
using static Jalbeno.Framework.Guard;

namespace Jalbeno.WebCore.Infrastructure.DataService;

public class ServiceClientProvider : IServiceClientProvider
{
    /// <summary>
    /// Per-contract path overrides that GetServicePath checks before it falls back to the
    /// name-based default.
    /// </summary>
    private readonly Dictionary<Type, string> m_servicePathDictionary = new();

    private readonly IConfiguration m_configuration;

    public ServiceClientProvider(IConfiguration configuration)
    {
        m_configuration = configuration;
    }

    public IServiceProxyWrapper<TServiceClient> GetServiceClient<TServiceClient>(string token = null, bool addDatabaseIdentifier = false) where TServiceClient : class
    {
        // Only interfaces are accepted, because GetServicePath builds the default path by dropping
        // the first character of the type name.
        Argument(typeof(TServiceClient), nameof(TServiceClient)).Require(type => type.IsInterface);

        var dataServiceSettings = m_configuration.GetSection(DataServiceSettings.SectionName).Get<DataServiceSettings>();
        var servicePath = GetServicePath(typeof(TServiceClient));
        var serviceBaseAddress = GetServiceBaseAddress(dataServiceSettings);
        var serviceOptions = GetServiceOptions(dataServiceSettings);
        var serviceAddress = GetServiceAddress(serviceBaseAddress, servicePath);
        // GetDatabaseIdentifier calls GetServiceClient again with addDatabaseIdentifier false, so
        // the recursion stops after one level.
        var databaseIdentifier = addDatabaseIdentifier ? GetDatabaseIdentifier() : null;

        var serviceProxyWrapper = GetServiceProxy<TServiceClient>(serviceAddress, serviceOptions, token, databaseIdentifier);
        return serviceProxyWrapper;
    }

    private IServiceProxyWrapper<TServiceClient> GetServiceProxy<TServiceClient>(Uri serviceAddress, JalbenoDataServiceOptions serviceOptions, string token, string databaseIdentifier) where TServiceClient : class
    {
        var serviceProxyWrapper = ServiceProxyFactory.Create<TServiceClient>(serviceAddress, TimeSpan.FromMinutes(5));
        serviceProxyWrapper.Configure(f =>
        {
            if (!string.IsNullOrEmpty(token))
            {
                f.Endpoint.EndpointBehaviors.Add(new JwtHeaderEndpointBehavior(serviceOptions, token));
            }

            if (!string.IsNullOrEmpty(databaseIdentifier))
            {
                f.Endpoint.EndpointBehaviors.Add(new DatabaseIdentifierHeaderEndpointBehavior(GetDatabaseIdentifier()));
            }
        });
        return serviceProxyWrapper;
    }

    private string GetDatabaseIdentifier()
    {
        var systemServiceProxyWrapper = GetServiceClient<ISystemService>();
        return systemServiceProxyWrapper.Return(s => s.GetServiceInfo().DatabaseIdentifier);
    }

    private Uri GetServiceAddress(string serviceBaseAddress, string servicePath)
    {
        // Setting Path replaces any path already in the base address instead of appending to it. A
        // missing leading slash is added first, so "SystemService.svc" becomes
        // "/SystemService.svc".
        var serviceAddressBuilder = new UriBuilder(serviceBaseAddress);
        if (!servicePath.StartsWith("/"))
        {
            servicePath = "/" + servicePath;
        }
        serviceAddressBuilder.Path = servicePath;

        return serviceAddressBuilder.Uri;
    }

    private JalbenoDataServiceOptions GetServiceOptions(DataServiceSettings dataServiceSettings)
    {
        var serviceOptions = new JalbenoDataServiceOptions(dataServiceSettings.Options);
        return serviceOptions;
    }

    /// <summary>
    /// Public variant that binds the DataService section itself on each call, the same way
    /// GetServiceClient does.
    /// </summary>
    public JalbenoDataServiceOptions GetServiceOptions()
    {
        var dataServiceSettings = m_configuration.GetSection(DataServiceSettings.SectionName).Get<DataServiceSettings>();
        return GetServiceOptions(dataServiceSettings);
    }

    private string GetServiceBaseAddress(DataServiceSettings dataServiceSettings)
    {
        return dataServiceSettings.BaseAddress;
    }

    private string GetServicePath(Type type)
    {
        if (m_servicePathDictionary.TryGetValue(type, out var settingPath))
        {
            return settingPath;
        }

        // Default path is the type name without its first character plus ".svc": ISystemService
        // gives "SystemService.svc".
        return type.Name.Substring(1) + ".svc";
    }
}
