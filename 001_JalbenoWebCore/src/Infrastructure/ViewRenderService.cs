using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

namespace Jalbeno.WebCore.Infrastructure;

/// <summary>
/// Finds the view the way the controller's own PartialView would (its folder, then Shared) and
/// renders it without a layout. The controller's ViewData is copied, so ViewBag values carry over.
/// </summary>
public class ViewRenderService : IViewRenderService
{
    private readonly ICompositeViewEngine m_viewEngine;

    public ViewRenderService(ICompositeViewEngine viewEngine)
    {
        m_viewEngine = viewEngine;
    }

    public async Task<string> RenderToStringAsync(Controller controller, string viewName, object model)
    {
        var viewResult = m_viewEngine.FindView(controller.ControllerContext, viewName, isMainPage: false);
        if (!viewResult.Success)
        {
            throw new InvalidOperationException($"View '{viewName}' not found. Searched: {string.Join(", ", viewResult.SearchedLocations)}");
        }

        var viewData = new ViewDataDictionary(controller.ViewData) { Model = model };
        await using var writer = new StringWriter();
        var viewContext = new ViewContext(controller.ControllerContext, viewResult.View, viewData, controller.TempData, writer, new HtmlHelperOptions());
        await viewResult.View.RenderAsync(viewContext);
        return writer.ToString();
    }
}
