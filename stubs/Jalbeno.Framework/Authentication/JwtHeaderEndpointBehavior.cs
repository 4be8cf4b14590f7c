// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Jalbeno.Framework.Authentication;

// Carries the user's access token to each call (ServiceCallProxy hands it on), unless the options forbid forwarding it.
public class JwtHeaderEndpointBehavior : IEndpointBehavior
{
    public JwtHeaderEndpointBehavior(JalbenoDataServiceOptions options, string token)
    {
        Token = options.ForwardUserCredentials ? token : null;
    }

    public string Token { get; }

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
