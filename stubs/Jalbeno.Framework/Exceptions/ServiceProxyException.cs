// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.Exceptions;

// Thrown when no service implementation can be found for a service contract.
public class ServiceProxyException : Exception
{
    public ServiceProxyException(string message) : base(message)
    {
    }
}
