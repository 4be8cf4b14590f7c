// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.ServiceModel;

namespace Jalbeno.Framework.ServiceProxy;

internal class ServiceProxyWrapper<T> : IServiceProxyWrapper<T> where T : class
{
    private readonly ChannelFactory<T> m_channelFactory;

    public ServiceProxyWrapper(ChannelFactory<T> channelFactory)
    {
        m_channelFactory = channelFactory;
        Proxy = ServiceCallProxy.Create(channelFactory);
    }

    public T Proxy { get; }

    public void Configure(Action<ChannelFactory<T>> configure) => configure(m_channelFactory);

    public TResult Return<TResult>(Func<T, TResult> call) => call(Proxy);

    public void Use(Action<T> call) => call(Proxy);
}
