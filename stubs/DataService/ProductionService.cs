// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using Jalbeno.WCF.ProductionService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

public class ProductionService : IProductionService
{
    // Every filter that is set narrows the result; roles and time flow come as the Include flags ask.
    public GetProductionsResponse GetProductions(GetProductionsRequest request)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            var productions = store.Productions
                .Where(p => request.ProductionIds == null || request.ProductionIds.Contains(p.Production.ProductionId))
                .Where(p => request.Seasons == null || p.SeasonIds.Intersect(request.Seasons).Any())
                .Where(p => request.SeasonId == null || p.SeasonIds.Contains(request.SeasonId.Value))
                .Where(p => string.IsNullOrWhiteSpace(request.SearchText) || Matches(p.Production, request.SearchText.Trim()))
                .OrderBy(p => p.Production.Title)
                .Select(p => ToContract(store, p.Production, request))
                .ToArray();
            return new GetProductionsResponse { Productions = productions };
        }
    }

    private static Production ToContract(DataStore store, Production stored, GetProductionsRequest request)
    {
        var production = SeedLoader.Clone(stored);
        production.Roles = !request.IncludeRoles
            ? []
            : store.Roles.Where(r => r.ProductionId == stored.ProductionId).OrderBy(r => r.Pos)
                .Select(r => RoleService.ToContract(store, r, new GetRolesRequest())).ToArray();
        production.ProductionTimeFlow = request.IncludeTimeFlow ? production.ProductionTimeFlow : [];
        return production;
    }

    private static bool Matches(Production production, string text)
    {
        return new[] { production.Title, production.OriginalTitle, production.Identifier, production.Author, production.Director }
            .Any(v => v != null && v.Contains(text, StringComparison.CurrentCultureIgnoreCase));
    }
}
