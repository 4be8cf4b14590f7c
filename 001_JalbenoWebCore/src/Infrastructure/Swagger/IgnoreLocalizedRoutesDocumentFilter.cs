using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Jalbeno.WebCore.Infrastructure.Swagger;

/// <summary>
/// Drops the "{lang}/..." copies of the API routes, so each operation is listed once.
/// </summary>
public class IgnoreLocalizedRoutesDocumentFilter : IDocumentFilter
{
    public void Apply(OpenApiDocument swaggerDoc, DocumentFilterContext context)
    {
        var localizedPaths = swaggerDoc.Paths.Keys.Where(p => p.Contains("{lang}", StringComparison.OrdinalIgnoreCase)).ToList();
        foreach (var path in localizedPaths)
        {
            swaggerDoc.Paths.Remove(path);
        }
    }
}
