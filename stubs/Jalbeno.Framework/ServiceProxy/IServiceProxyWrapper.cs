// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.ServiceModel;

namespace Jalbeno.Framework.ServiceProxy;

public interface IServiceProxyWrapper<T> where T : class
{
    // A client of the service contract; each call carries the token and database identifier of the endpoint behaviours.
    T Proxy { get; }

    void Configure(Action<ChannelFactory<T>> configure);

    TResult Return<TResult>(Func<T, TResult> call);

    void Use(Action<T> call);
}
