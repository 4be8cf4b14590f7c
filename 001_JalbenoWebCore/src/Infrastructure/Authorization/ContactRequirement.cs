/*
 * Requirement stating whether the user must have a person id (true, the default) or must not have
 * one (false).
 */
using Microsoft.AspNetCore.Authorization;

namespace Jalbeno.WebCore.Infrastructure.Authorization
{
    public class ContactRequirement : IAuthorizationRequirement
    {
        public bool IsContactRequired { get; }

        public ContactRequirement()
        {
            IsContactRequired = true;
        }

        public ContactRequirement(bool isContactRequired)
        {
            IsContactRequired = isContactRequired;
        }
    }
}
