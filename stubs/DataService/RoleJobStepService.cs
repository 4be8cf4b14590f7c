// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using Jalbeno.WCF.ProductionService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

// Preparation steps have no scene; scene steps name a scene of the role's production.
public class RoleJobStepService : IRoleJobStepService
{
    // An unknown step gives no response.
    public GetRoleJobStepResponse GetRoleJobStep(GetRoleJobStepRequest request)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            var step = store.RoleJobSteps.FirstOrDefault(s => s.RoleJobStepId == request.RoleJobStepId);
            return step == null ? null : new GetRoleJobStepResponse { RoleJobStep = ToContract(store, step) };
        }
    }

    public AddRoleJobStepResponse AddRoleJobStep(AddRoleJobStepRequest request)
    {
        var step = request.RoleJobStep;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            var refusal = Refusal(store, step, step?.RoleId ?? 0);
            if (refusal != null)
            {
                return new AddRoleJobStepResponse { Success = false, Message = refusal };
            }
            var siblings = store.RoleJobSteps.Where(s => s.RoleId == step.RoleId && s.SceneId == step.SceneId).ToList();
            store.RoleJobSteps.Add(new RoleJobStep
            {
                RoleJobStepId = store.RoleJobSteps.Select(s => s.RoleJobStepId).DefaultIfEmpty().Max() + 1,
                RoleId = step.RoleId,
                RoleJobStepCategoryId = step.RoleJobStepCategoryId,
                Sort = step.Sort != 0 ? step.Sort : siblings.Select(s => s.Sort).DefaultIfEmpty().Max() + 1,
                Description = step.Description,
                OnlyPersonId = step.OnlyPersonId,
                SceneId = step.SceneId
            });
            return new AddRoleJobStepResponse { Success = true };
        }
    }

    // Changes category, sort, description, person and scene; the step stays with its role.
    public UpdateRoleJobStepResponse UpdateRoleJobStep(UpdateRoleJobStepRequest request)
    {
        var step = request.RoleJobStep;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            var stored = store.RoleJobSteps.FirstOrDefault(s => s.RoleJobStepId == step?.RoleJobStepId);
            var refusal = stored == null ? NotFound(step?.RoleJobStepId ?? 0) : Refusal(store, step, stored.RoleId);
            if (refusal != null)
            {
                return new UpdateRoleJobStepResponse { Success = false, Message = refusal };
            }
            stored.RoleJobStepCategoryId = step.RoleJobStepCategoryId;
            stored.Sort = step.Sort;
            stored.Description = step.Description;
            stored.OnlyPersonId = step.OnlyPersonId;
            stored.SceneId = step.SceneId;
            return new UpdateRoleJobStepResponse { Success = true };
        }
    }

    public DeleteRoleJobStepResponse DeleteRoleJobStep(DeleteRoleJobStepRequest request)
    {
        var user = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            var stored = store.RoleJobSteps.FirstOrDefault(s => s.RoleJobStepId == request.RoleJobStepId);
            var refusal = user.IsPublicUser ? PublicUserRefusal : stored == null ? NotFound(request.RoleJobStepId) : null;
            if (refusal != null)
            {
                return new DeleteRoleJobStepResponse { Success = false, Message = refusal };
            }
            store.RoleJobSteps.Remove(stored);
            store.RoleJobStepAttachments.RemoveAll(a => a.OwnerId == stored.RoleJobStepId);
            return new DeleteRoleJobStepResponse { Success = true };
        }
    }

    // A copy of the stored step with the names of its role, category, person and scene.
    internal static RoleJobStep ToContract(DataStore store, RoleJobStep stored)
    {
        var step = SeedLoader.Clone(stored);
        var role = store.Roles.FirstOrDefault(r => r.RoleId == stored.RoleId);
        step.RoleShortName = role?.ShortName;
        step.RoleJobStepCategoryName = store.Lookups.RoleJobStepCategories.FirstOrDefault(c => c.RoleJobStepCategoryId == stored.RoleJobStepCategoryId)?.Name;
        step.OnlyPersonKeyName = stored.OnlyPersonId == null ? null : store.Persons.FirstOrDefault(p => p.PersonId == stored.OnlyPersonId)?.SearchName;
        var scene = stored.SceneId == null ? null : ScenesOf(store, role).FirstOrDefault(s => s.SceneId == stored.SceneId);
        step.SceneName = scene?.Name;
        step.SceneDuration = scene?.Duration;
        return step;
    }

    private const string PublicUserRefusal = "Der öffentliche Benutzer darf keine Arbeitsschritte ändern.";

    private static string NotFound(int roleJobStepId) => $"Der Arbeitsschritt {roleJobStepId} wurde nicht gefunden.";

    // Why the step can't be stored for the role, or null.
    private static string Refusal(DataStore store, RoleJobStep step, int roleId)
    {
        if (CallContext.CurrentUser.IsPublicUser)
        {
            return PublicUserRefusal;
        }
        if (step == null)
        {
            return "Es wurde kein Arbeitsschritt übergeben.";
        }
        var role = store.Roles.FirstOrDefault(r => r.RoleId == roleId);
        if (role == null)
        {
            return $"Die Rolle {roleId} wurde nicht gefunden.";
        }
        if (store.Lookups.RoleJobStepCategories.All(c => c.RoleJobStepCategoryId != step.RoleJobStepCategoryId))
        {
            return "Bitte wählen Sie eine gültige Aufgabe.";
        }
        if (step.SceneId != null && ScenesOf(store, role).All(s => s.SceneId != step.SceneId))
        {
            return $"Die Szene {step.SceneId} gehört nicht zur Produktion der Rolle {role.Name}.";
        }
        if (step.OnlyPersonId != null && role.BasicCasts.All(c => c.PersonId != step.OnlyPersonId))
        {
            return $"Die Person {step.OnlyPersonId} gehört nicht zur Besetzung der Rolle {role.Name}.";
        }
        return null;
    }

    private static IEnumerable<Scene> ScenesOf(DataStore store, Role role)
    {
        var production = store.Productions.FirstOrDefault(p => p.Production.ProductionId == role?.ProductionId)?.Production;
        return (production?.ProductionTimeFlow ?? []).SelectMany(t => t.Scenes);
    }
}
