// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Jalbeno.Framework.ServiceProxy;

// Names the database that the web app works on; the data service stand-in serves one database, so nothing reads it.
public class DatabaseIdentifierHeaderEndpointBehavior : IEndpointBehavior
{
    public DatabaseIdentifierHeaderEndpointBehavior(string databaseIdentifier)
    {
    }

    public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
    {
    }

    public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
    {
    }

    public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
    {
    }

    public void Validate(ServiceEndpoint endpoint)
    {
    }
}
