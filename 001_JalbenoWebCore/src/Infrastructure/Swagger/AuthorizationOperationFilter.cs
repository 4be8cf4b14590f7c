/*
 * Swashbuckle calls Apply for each documented operation. The filter reads the endpoint's metadata,
 * and for actions that require authorization and do not allow anonymous access it sets the
 * operation's security requirement to the "bearer" scheme with no scopes.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Jalbeno.WebCore.Infrastructure.Swagger;

/// <summary>
/// Marks operations that need authorization with the "bearer" security requirement.
/// </summary>
public class AuthorizationOperationFilter : IOperationFilter
{
    public void Apply(OpenApiOperation operation, OperationFilterContext context)
    {
        var metadata = context.ApiDescription.ActionDescriptor.EndpointMetadata;
        if (!metadata.OfType<IAuthorizeData>().Any() || metadata.OfType<IAllowAnonymous>().Any())
        {
            return;
        }

        // The reference Id must match the name under which the security scheme is added to the
        // Swagger document, or the requirement points at nothing.
        var bearerScheme = new OpenApiSecurityScheme
        {
            Reference = new OpenApiReference { Type = ReferenceType.SecurityScheme, Id = "bearer" }
        };
        // This replaces any requirement set earlier for the operation rather than adding to it.
        operation.Security = new List<OpenApiSecurityRequirement>
        {
            new OpenApiSecurityRequirement { [bearerScheme] = new List<string>() }
        };
    }
}
