// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Jalbeno.Framework.ServiceProxy;

// Adds one SOAP header to each outgoing request.
internal class HeaderMessageInspector : IClientMessageInspector
{
    public const string HeaderNamespace = "urn:Jalbeno.DataService";

    private readonly string m_name;
    private readonly string m_value;

    public HeaderMessageInspector(string name, string value)
    {
        m_name = name;
        m_value = value;
    }

    public object BeforeSendRequest(ref Message request, IClientChannel channel)
    {
        request.Headers.Add(MessageHeader.CreateHeader(m_name, HeaderNamespace, m_value));
        return null;
    }

    public void AfterReceiveReply(ref Message reply, object correlationState)
    {
    }
}
