namespace Jalbeno.WebCore.Infrastructure;

/// <summary>
/// Marks an action as an entry of the navigation menu; text and order come from its DisplayAttribute.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class NavigationMenuEntryAttribute : Attribute
{
    /// <summary>CSS classes of the entry's icon, e.g. "fas fa-home".</summary>
    public string Icon { get; set; }
}
