/*
 * Flattens every error message from all ModelState entries into one space-separated string; no
 * errors gives an empty string.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Jalbeno.WebCore.Infrastructure.Extensions;

public static class ModelStateExtensions
{
    public static string GetFullErrorMessage(this ModelStateDictionary modelState)
    {
        var messages = new List<string>();

        foreach (var entry in modelState)
        {
            foreach (var error in entry.Value.Errors)
                messages.Add(error.ErrorMessage);
        }

        return String.Join(" ", messages);
    }
}
