// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using Jalbeno.WCF.ProductionService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

public class RoleService : IRoleService
{
    public GetRolesResponse GetRoles(GetRolesRequest request)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            var roles = store.Roles
                .Where(r => request.RoleIds == null || request.RoleIds.Contains(r.RoleId))
                .OrderBy(r => r.ProductionId).ThenBy(r => r.Pos)
                .Select(r => ToContract(store, r, request))
                .ToArray();
            return new GetRolesResponse { Roles = roles };
        }
    }

    // A copy of the stored role with the production title and what the Include flags ask for. Basic casts are
    // limited to those overlapping IncludeBasicCastSeasonId's season when it is set.
    internal static Role ToContract(DataStore store, Role stored, GetRolesRequest request)
    {
        var role = SeedLoader.Clone(stored);
        role.ProductionTitle = store.Productions.FirstOrDefault(p => p.Production.ProductionId == stored.ProductionId)?.Production.Title;
        var season = store.Lookups.Seasons.FirstOrDefault(s => s.Season.SeasonId == request.IncludeBasicCastSeasonId)?.Season;
        role.BasicCasts = !request.IncludeBasicCast
            ? []
            : role.BasicCasts
                .Where(c => season == null || DataStore.Covers(c.StartDate, c.EndDate, season.Period.Start, season.Period.End))
                .OrderBy(c => c.BasicCastCategoryId).ThenBy(c => c.UnderstudyPosition).ThenBy(c => c.GroupPosition)
                .ToArray();
        role.PositionInfos = request.IncludePositionInfos ? role.PositionInfos : [];
        var steps = store.RoleJobSteps.Where(s => s.RoleId == stored.RoleId).ToList();
        role.PreparationJobs = !request.IncludePreparationJobs
            ? []
            : steps.Where(s => s.SceneId == null).OrderBy(s => s.Sort).Select(s => RoleJobStepService.ToContract(store, s)).ToArray();
        role.SceneJobs = !request.IncludeSceneJobs
            ? []
            : steps.Where(s => s.SceneId != null).OrderBy(s => s.SceneId).ThenBy(s => s.Sort).Select(s => RoleJobStepService.ToContract(store, s)).ToArray();
        return role;
    }
}
