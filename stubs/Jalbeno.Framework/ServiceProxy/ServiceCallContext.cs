// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.ServiceProxy;

// The caller of the service operation that is running: its access token.
public class ServiceCallContext
{
    private static readonly AsyncLocal<ServiceCallContext> s_current = new();

    internal ServiceCallContext(string token)
    {
        Token = token;
    }

    public static ServiceCallContext Current
    {
        get => s_current.Value;
        internal set => s_current.Value = value;
    }

    public string Token { get; }
}
