using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Net.Http.Headers;
using Jalbeno.WebCore.Infrastructure.Extensions;

namespace Jalbeno.WebCore.Infrastructure;

/// <summary>
/// Writes an AttachmentDataStreamResult: file name and content type from the attachment, and a
/// single "bytes=from-to" or "bytes=from-" range answered with 206 and only those bytes fetched.
/// Other requests (no range, suffix or multiple ranges) get the whole file.
/// </summary>
public class AttachmentDataStreamResultExecutor : IActionResultExecutor<AttachmentDataStreamResult>
{
    public async Task ExecuteAsync(ActionContext context, AttachmentDataStreamResult result)
    {
        var request = context.HttpContext.Request;
        var response = context.HttpContext.Response;
        var fileName = result.Attachment.OriginalFileName;

        var contentDisposition = new ContentDispositionHeaderValue("attachment");
        contentDisposition.SetHttpFileName(fileName);
        response.Headers.ContentDisposition = contentDisposition.ToString();
        response.ContentType = FileHelper.GetMimeType(fileName) ?? "application/octet-stream";
        response.Headers.AcceptRanges = "bytes";

        var range = GetSingleRange(request);
        await using var dataStream = result.DataStreamProvider(range?.From, range?.To);

        if (range == null)
        {
            if (dataStream.CanSeek)
            {
                response.ContentLength = dataStream.Length - dataStream.Position;
            }
            await dataStream.CopyToAsync(response.Body, context.HttpContext.RequestAborted);
            return;
        }

        // The range's real end is known only after reading, since the file may end before "to".
        using var rangeData = new MemoryStream();
        await dataStream.CopyToAsync(rangeData, context.HttpContext.RequestAborted);
        if (rangeData.Length == 0)
        {
            response.StatusCode = StatusCodes.Status416RangeNotSatisfiable;
            return;
        }

        response.StatusCode = StatusCodes.Status206PartialContent;
        response.Headers.ContentRange = new ContentRangeHeaderValue(range.From.Value, range.From.Value + rangeData.Length - 1).ToString();
        response.ContentLength = rangeData.Length;
        rangeData.Position = 0;
        await rangeData.CopyToAsync(response.Body, context.HttpContext.RequestAborted);
    }

    private static RangeItemHeaderValue GetSingleRange(HttpRequest request)
    {
        if (!HttpMethods.IsGet(request.Method))
        {
            return null;
        }

        var rangeHeader = request.GetTypedHeaders().Range;
        if (rangeHeader == null || !"bytes".Equals(rangeHeader.Unit.Value, StringComparison.OrdinalIgnoreCase) || rangeHeader.Ranges.Count != 1)
        {
            return null;
        }

        var range = rangeHeader.Ranges.First();
        return range.From.HasValue ? range : null;
    }
}
