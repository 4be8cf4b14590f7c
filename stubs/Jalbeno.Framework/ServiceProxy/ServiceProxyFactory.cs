// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.ServiceModel;

namespace Jalbeno.Framework.ServiceProxy;

public static class ServiceProxyFactory
{
    // The channel factory is configured but never opened: the calls go to the data service
    // stand-in's implementation of T in this process (see ServiceImplementations).
    public static IServiceProxyWrapper<T> Create<T>(Uri address, TimeSpan timeout) where T : class
    {
        var binding = new BasicHttpBinding { SendTimeout = timeout };
        return new ServiceProxyWrapper<T>(new ChannelFactory<T>(binding, new EndpointAddress(address)));
    }
}
