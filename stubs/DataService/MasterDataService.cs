// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.MasterDataService.Contracts.DataContracts;
using Jalbeno.WCF.MasterDataService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

// Reference lists for signed-in users; each call returns copies.
public class MasterDataService : IMasterDataService
{
    public Department[] GetDepartments() => Read(l => l.Departments.OrderBy(d => d.Name));

    public OwnerGroup[] GetOwnerGroups() => Read(l => l.OwnerGroups.OrderBy(o => o.Name));

    public ContactCategory[] GetContactCategories() => Read(l => l.ContactCategories.OrderBy(c => c.Name));

    public PersonTraitType[] GetPersonTraitTypes() => Read(l => l.PersonTraitTypes.OrderBy(t => t.Name));

    public CommunicationType[] GetCommunicationTypes() => Read(l => l.CommunicationTypes.OrderBy(c => c.Name));

    public ProductionFieldType[] GetProductionFieldTypes() => Read(l => l.ProductionFieldTypes.OrderBy(f => f.Name));

    public ShiftType[] GetShiftTypes() => Read(l => l.ShiftTypes.Select(s => s.ShiftType).OrderBy(s => s.Name));

    public BodyMeasureCategory[] GetBodyMeasureCategories() => Read(l => l.BodyMeasureCategories.OrderBy(c => c.Name));

    public BodyMeasure[] GetBodyMeasures() => Read(l => l.BodyMeasures.OrderBy(m => m.SortFemale));

    public ShiftType[] GetShiftTypesByPerson(Period period, int personId) => Read(l => ShiftTypesOf(l, period, personId, false));

    public ShiftType[] GetAbsentAndAccountShiftTypesByPerson(Period period, int personId) => Read(l => ShiftTypesOf(l, period, personId, true));

    public Season[] GetSeasons() => Read(l => l.Seasons.Where(s => s.Current).Select(s => s.Season).OrderBy(s => s.Period.Start));

    public Season[] GetAllSeasons() => Read(l => l.Seasons.Select(s => s.Season).OrderBy(s => s.Period.Start));

    public RoleJobStepCategory[] GetRoleJobStepCategories() => Read(l => l.RoleJobStepCategories.OrderBy(c => c.Name));

    public PersonAttachmentCategory[] GetPersonAttachmentCategories() => Read(l => l.PersonAttachmentCategories.OrderBy(c => c.Name));

    // Shift types open to the person (no person list, or the person in it) and valid within the period.
    private static IEnumerable<ShiftType> ShiftTypesOf(Lookups lookups, Period period, int personId, bool absentAndAccountOnly)
    {
        return lookups.ShiftTypes
            .Where(s => s.PersonIds.Length == 0 || s.PersonIds.Contains(personId))
            .Where(s => (s.ValidFrom == null || s.ValidFrom <= period.End) && (s.ValidTo == null || s.ValidTo >= period.Start))
            .Where(s => !absentAndAccountOnly || s.IsAbsentOrAccount)
            .Select(s => s.ShiftType)
            .OrderBy(s => s.ShiftTypeId);
    }

    private static T[] Read<T>(Func<Lookups, IEnumerable<T>> select)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            return SeedLoader.Clone(select(store.Lookups).ToArray());
        }
    }
}
