using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Infrastructure;

/// <summary>
/// Sends an attachment's data as a download. The data provider is called with the byte range the
/// request asks for (inclusive positions; both null for the whole file).
/// </summary>
public class AttachmentDataStreamResult : ActionResult
{
    public AttachmentDataStreamResult(Func<long?, long?, Stream> dataStreamProvider, PersonAttachment attachment)
    {
        DataStreamProvider = dataStreamProvider;
        Attachment = attachment;
    }

    public Func<long?, long?, Stream> DataStreamProvider { get; }

    public PersonAttachment Attachment { get; }

    public override Task ExecuteResultAsync(ActionContext context)
    {
        var executor = context.HttpContext.RequestServices.GetRequiredService<IActionResultExecutor<AttachmentDataStreamResult>>();
        return executor.ExecuteAsync(context, this);
    }
}
