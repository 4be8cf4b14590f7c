// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.Annotations;

// Markers for code analysis; they change no behaviour.
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.ReturnValue)]
public sealed class CanBeNullAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.ReturnValue)]
public sealed class NotNullAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Parameter)]
public sealed class AspMvcActionAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Parameter)]
public sealed class AspMvcControllerAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Method)]
public sealed class LocalizationRequiredAttribute : Attribute
{
}
