// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.Reflection;
using System.ServiceModel;
using Jalbeno.Framework.Authentication;

namespace Jalbeno.Framework.ServiceProxy;

// Calls the service implementation, with ServiceCallContext.Current set from the endpoint
// behaviours of the channel factory for the time of the call. Exceptions pass unchanged.
internal class ServiceCallProxy : DispatchProxy
{
    private Type m_contract;
    private ChannelFactory m_channelFactory;

    internal static T Create<T>(ChannelFactory<T> channelFactory) where T : class
    {
        var proxy = DispatchProxy.Create<T, ServiceCallProxy>();
        var callProxy = (ServiceCallProxy)(object)proxy;
        callProxy.m_contract = typeof(T);
        callProxy.m_channelFactory = channelFactory;
        return proxy;
    }

    protected override object Invoke(MethodInfo targetMethod, object[] args)
    {
        var service = ServiceImplementations.Get(m_contract);
        var behaviors = m_channelFactory.Endpoint.EndpointBehaviors;
        var previous = ServiceCallContext.Current;
        ServiceCallContext.Current = new ServiceCallContext(behaviors.OfType<JwtHeaderEndpointBehavior>().FirstOrDefault()?.Token);
        try
        {
            return targetMethod.Invoke(service, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
        finally
        {
            ServiceCallContext.Current = previous;
        }
    }
}
