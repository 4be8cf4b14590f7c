// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Jalbeno.Framework.ServiceProxy;

namespace Jalbeno.Framework.Authentication;

// Sends the user's access token with each call, unless the options forbid forwarding it.
public class JwtHeaderEndpointBehavior : IEndpointBehavior
{
    private const string HeaderName = "Jwt";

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
        if (!string.IsNullOrEmpty(Token))
        {
            clientRuntime.ClientMessageInspectors.Add(new HeaderMessageInspector(HeaderName, Token));
        }
    }

    public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
    {
    }

    public void Validate(ServiceEndpoint endpoint)
    {
    }
}
