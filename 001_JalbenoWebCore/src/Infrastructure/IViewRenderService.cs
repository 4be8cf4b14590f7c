using Microsoft.AspNetCore.Mvc;

namespace Jalbeno.WebCore.Infrastructure;

/// <summary>
/// Renders a view or partial view of a controller to a string.
/// </summary>
public interface IViewRenderService
{
    Task<string> RenderToStringAsync(Controller controller, string viewName, object model);
}
