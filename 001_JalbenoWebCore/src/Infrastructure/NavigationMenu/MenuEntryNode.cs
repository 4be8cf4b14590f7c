/*
 * Menu entry built from a controller action; RequiredRoles holds one role array per Authorize
 * attribute that lists roles.
 */
namespace Jalbeno.WebCore.Infrastructure.NavigationMenu;

public class MenuEntryNode
{
    public string Text { get; set; }

    public string Url { get; set; }

    public string Icon { get; set; }

    public bool IsAuthenticationRequired { get; set; }

    public bool IsContactRequired { get; set; }

    public int OrderIndex { get; set; }

    public List<string[]> RequiredRoles { get; } = new List<string[]>();
}
