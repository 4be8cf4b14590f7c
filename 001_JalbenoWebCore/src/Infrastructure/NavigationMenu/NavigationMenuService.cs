/*
 * Builds navigation menu entries from controller actions marked with NavigationMenuEntryAttribute,
 * plus a Swagger UI entry in development, and filters them for a user. GetCachedMenuEntryNodes
 * stores the CreateMenuEntryNodes sequence in the memory cache under a key for each UI culture,
 * and both GetMenuEntryNodes overloads read it and sort by OrderIndex. CreateMenuEntryNode turns
 * each action's Display and Authorize metadata into text, order, role groups and a contact flag.
 * ShouldEntryBeFilteredOut applies those rules to an authenticated principal.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Hosting;
using Swashbuckle.AspNetCore.SwaggerUI;
using Jalbeno.Framework.Authentication;


namespace Jalbeno.WebCore.Infrastructure.NavigationMenu;

internal class NavigationMenuService : INavigationMenuService
{
    private readonly IActionDescriptorCollectionProvider m_actionDescriptorCollectionProvider;
    private readonly IMemoryCache m_memoryCache;
    private readonly IUrlHelperFactory m_urlHelperFactory;
    private readonly IActionContextAccessor m_actionContextAccessor;
    private readonly IWebHostEnvironment m_webHostEnvironment;
    private readonly SwaggerUIOptions m_swaggerUiOptions;

    public NavigationMenuService(IActionDescriptorCollectionProvider actionDescriptorCollectionProvider, IMemoryCache memoryCache, IUrlHelperFactory urlHelperFactory, IActionContextAccessor actionContextAccessor, IWebHostEnvironment webHostEnvironment, SwaggerUIOptions swaggerUiOptions)
    {
        m_actionDescriptorCollectionProvider = actionDescriptorCollectionProvider;
        m_memoryCache = memoryCache;
        m_urlHelperFactory = urlHelperFactory;
        m_actionContextAccessor = actionContextAccessor;
        m_webHostEnvironment = webHostEnvironment;
        m_swaggerUiOptions = swaggerUiOptions;
    }

    private IEnumerable<MenuEntryNode> GetCachedMenuEntryNodes()
    {
        // The key includes the UI culture name because DisplayAttribute.GetName can return a
        // localized name, so entries differ per culture.
        var cacheKey = "NavigationMenuViewComponent_Menu_" + Jalbeno.WebCore.Infrastructure.Globalization.Locale.GetCurrentUICultureName();
        var menuEntryNodes = m_memoryCache.GetOrCreate(cacheKey, (cacheEntry) =>
        {
            return CreateMenuEntryNodes();
        });
        return menuEntryNodes;
    }

    public List<MenuEntryNode> GetMenuEntryNodes()
    {
        var menuEntryNodes = GetCachedMenuEntryNodes().OrderBy(n => n.OrderIndex);
        return menuEntryNodes.ToList();
    }

    public List<MenuEntryNode> GetMenuEntryNodes(ClaimsPrincipal userClaimsPrincipal)
    {
        var menuEntryNodes = GetCachedMenuEntryNodes();
        // Only an identity that reports itself unauthenticated takes this branch; a principal with
        // a null Identity goes through the role check instead.
        if (userClaimsPrincipal.Identity?.IsAuthenticated == false)
        {
            // Filter out anything that is not unconditionally allow anonymous users to access.
            menuEntryNodes = menuEntryNodes.Where(n => n != null && !n.IsAuthenticationRequired && !n.IsContactRequired);
        }
        else
        {
            // Filter out the menu entries not awailable to the user principal.
            menuEntryNodes = menuEntryNodes
                .Where(n => !ShouldEntryBeFilteredOut(n.RequiredRoles, userClaimsPrincipal, n.IsContactRequired));
        }

        // The Swagger entry has OrderIndex int.MinValue, so it sorts first.
        return menuEntryNodes.OrderBy(n => n.OrderIndex).ToList();
    }

    private IEnumerable<MenuEntryNode> CreateMenuEntryNodes()
    {
        // The URL helper comes from the current action context, so the sequence needs a request
        // context when it is enumerated.
        var urlHelper = m_urlHelperFactory.GetUrlHelper(m_actionContextAccessor.ActionContext);

        if (m_webHostEnvironment.IsDevelopment())
        {
            yield return CreateSwaggerMenuEntry(m_swaggerUiOptions, urlHelper);
        }

        foreach (var action in m_actionDescriptorCollectionProvider.ActionDescriptors.Items)
        {
            if (action is not ControllerActionDescriptor actionDescriptor)
            {
                continue;
            }

            // Actions without the marker attribute are skipped; only the first one found is used.
            var navigationMenuEntryAttribute = actionDescriptor.EndpointMetadata.OfType<NavigationMenuEntryAttribute>().FirstOrDefault();
            if (navigationMenuEntryAttribute == null)
            {
                continue;
            }

            var menuEntryNode = CreateMenuEntryNode(actionDescriptor, navigationMenuEntryAttribute, urlHelper);
            
            yield return menuEntryNode;
        }
    }

    private static MenuEntryNode CreateSwaggerMenuEntry(SwaggerUIOptions swaggerUiOptions, IUrlHelper urlHelper)
    {
        var menuEntryNode = new MenuEntryNode
        {
            Text = "Swagger UI",
            Icon = "fas fa-bug",
            IsAuthenticationRequired = false,
            OrderIndex = int.MinValue,
            Url = urlHelper.Content("~/" + swaggerUiOptions.RoutePrefix),
        };

        return menuEntryNode;
    }

    private static MenuEntryNode CreateMenuEntryNode(ControllerActionDescriptor actionDescriptor, NavigationMenuEntryAttribute navigationMenuEntryAttribute, IUrlHelper urlHelper)
    {
        var menuEntryNode = new MenuEntryNode
        {
            Text = actionDescriptor.ControllerName + "_" + actionDescriptor.ActionName
        };

        var displayAttribute = actionDescriptor.EndpointMetadata.OfType<DisplayAttribute>().FirstOrDefault();
        if (displayAttribute != null)
        {
            var name = displayAttribute.GetName();
            if (!string.IsNullOrEmpty(name))
            {
                menuEntryNode.Text = name;
            }

            // An action whose DisplayAttribute sets no Order keeps the default order.
            menuEntryNode.OrderIndex = displayAttribute.GetOrder() ?? menuEntryNode.OrderIndex;
        }

        var authorizeAttributes = actionDescriptor.EndpointMetadata.OfType<AuthorizeAttribute>();
        // Any Authorize attribute marks the entry as needing authentication, even one with neither
        // roles nor policy.
        foreach (var authorizeAttribute in authorizeAttributes)
        {
            menuEntryNode.IsAuthenticationRequired = true;

            if (!string.IsNullOrEmpty(authorizeAttribute.Roles))
            {
                var roles = authorizeAttribute.Roles.Split(',');
                // Each attribute adds one group: "Admin, Editor" becomes ["Admin","Editor"], and
                // ", " becomes an empty group that the filter later skips.
                menuEntryNode.RequiredRoles.Add(roles.Where(r => !string.IsNullOrWhiteSpace(r)).Select(r => r.Trim()).ToArray());
            }

            if (!string.IsNullOrEmpty(authorizeAttribute.Policy))
            {
                var policies = authorizeAttribute.Policy.Split(",");
                // Policy parts are compared without trimming, so only an exact "ContactRequired"
                // part sets the flag; |= keeps it set across attributes.
                menuEntryNode.IsContactRequired |= policies.Contains("ContactRequired");
            }
        }

        menuEntryNode.Icon = navigationMenuEntryAttribute.Icon;

        // The URL is generated from the action's own route values.
        menuEntryNode.Url = urlHelper.RouteUrl(actionDescriptor.RouteValues);

        return menuEntryNode;
    }

    /// <summary>
    /// Returns true to hide an entry. A contact-required entry needs a principal with a person id.
    /// Within a role group any one role is enough, but every non-empty group must be satisfied:
    /// with groups [Admin,Editor] and [Finance], a user in Editor and Finance keeps the entry,
    /// while a user only in Editor loses it.
    /// </summary>
    internal static bool ShouldEntryBeFilteredOut(List<string[]> requiredRoles, ClaimsPrincipal principal, bool isContactRequired)
    {
        /* First, check if the user principal belongs to a person. */
        if (isContactRequired)
        {
            if (principal.GetPersonId() == null)
            {
                return true;
            }
        }

        /* Next, check if the user is in one of the requiredRoles. */
        if (requiredRoles.Count == 0)
        {
            // Unconditionally allow authenticated users to access
            return false;
        }

        foreach (var roleGroup in requiredRoles)
        {
            if (roleGroup.Length == 0)
            {
                continue;
            }

            if (!roleGroup.Any(principal.IsInRole))
            {
                // This controller action is not available to the principal.
                return true;
            }
        }

        return false;
    }
}
