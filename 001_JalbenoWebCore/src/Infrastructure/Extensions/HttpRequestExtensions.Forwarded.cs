/*
 * Extension that builds a ForwardedHeaderData object from an HttpRequest, so callers can read its
 * forwarded headers.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.HttpOverrides;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.WebCore.Infrastructure.Extensions;

public static class HttpRequestExtensions
{
    [NotNull]
    public static ForwardedHeaderData GetForwardedHeaderData([NotNull] this HttpRequest request)
    {
        ForwardedHeaderData forwardedData = new ForwardedHeaderData(request);
        return forwardedData;
    }
}
