// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Jalbeno.Framework.ServiceProxy;

// Sends the identifier of the database that the web app works on with each call.
public class DatabaseIdentifierHeaderEndpointBehavior : IEndpointBehavior
{
    private const string HeaderName = "DatabaseIdentifier";

    public DatabaseIdentifierHeaderEndpointBehavior(string databaseIdentifier)
    {
        DatabaseIdentifier = databaseIdentifier;
    }

    public string DatabaseIdentifier { get; }

    public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
    {
    }

    public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
    {
        clientRuntime.ClientMessageInspectors.Add(new HeaderMessageInspector(HeaderName, DatabaseIdentifier));
    }

    public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
    {
    }

    public void Validate(ServiceEndpoint endpoint)
    {
    }
}
