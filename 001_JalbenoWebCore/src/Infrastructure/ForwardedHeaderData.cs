using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.HttpOverrides;

namespace Jalbeno.WebCore.Infrastructure;

/// <summary>
/// Host, port and protocol that a reverse proxy passed on in the X-Forwarded-* headers; empty when
/// absent. Of a list added by several proxies, the first (the client-facing one) counts.
/// </summary>
public class ForwardedHeaderData
{
    public ForwardedHeaderData(HttpRequest request)
    {
        ForwardedHost = GetFirstValue(request, ForwardedHeadersDefaults.XForwardedHostHeaderName);
        ForwardedPort = GetFirstValue(request, "X-Forwarded-Port");
        ForwardedProtocol = GetFirstValue(request, ForwardedHeadersDefaults.XForwardedProtoHeaderName);
    }

    public string ForwardedHost { get; }

    public string ForwardedPort { get; }

    public string ForwardedProtocol { get; }

    private static string GetFirstValue(HttpRequest request, string headerName)
    {
        string value = request.Headers[headerName];
        return string.IsNullOrEmpty(value) ? string.Empty : value.Split(',')[0].Trim();
    }
}
