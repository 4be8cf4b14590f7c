/*
 * Succeeds a ContactRequirement when having a person id matches IsContactRequired; e.g. no id with
 * false succeeds, no id with true does not. A mismatch never calls Fail, leaving other handlers
 * free to succeed.
 */
using Microsoft.AspNetCore.Authorization;
using Jalbeno.Framework.Authentication;

namespace Jalbeno.WebCore.Infrastructure.Authorization
{
    public class ContactRequirementHandler : AuthorizationHandler<ContactRequirement>
    {
        protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, ContactRequirement requirement)
        {
            var user = context.User;
            int? personId = user.GetPersonId();
            bool isPermissionGranted = personId.HasValue == requirement.IsContactRequired;
            if (isPermissionGranted)
                context.Succeed(requirement);
            return Task.CompletedTask;
        }
    }
}
