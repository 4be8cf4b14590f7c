// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.MasterDataService.Contracts.DataContracts;
using Jalbeno.WCF.MasterDataService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

// Reference lists for signed-in users; each call returns copies. Operations that the web app does not call are not supported.
public class MasterDataService : IMasterDataService
{
    public Department[] GetDepartments() => Read(l => l.Departments.OrderBy(d => d.Name));

    public OwnerGroup[] GetOwnerGroups() => Read(l => l.OwnerGroups.OrderBy(o => o.Name));

    public ContactCategory[] GetContactCategories() => Read(l => l.ContactCategories.OrderBy(c => c.Name));

    public PersonTraitType[] GetPersonTraitTypes() => throw new NotSupportedException();

    public CommunicationType[] GetCommunicationTypes() => throw new NotSupportedException();

    public ProductionFieldType[] GetProductionFieldTypes() => throw new NotSupportedException();

    public ShiftType[] GetShiftTypes() => throw new NotSupportedException();

    public BodyMeasureCategory[] GetBodyMeasureCategories() => throw new NotSupportedException();

    public BodyMeasure[] GetBodyMeasures() => throw new NotSupportedException();

    public ShiftType[] GetShiftTypesByPerson(Period period, int personId) => throw new NotSupportedException();

    public ShiftType[] GetAbsentAndAccountShiftTypesByPerson(Period period, int personId) => Read(l => AbsentAndAccountShiftTypes(l, period, personId));

    public Season[] GetSeasons() => Read(l => l.Seasons.Where(s => s.Current).Select(s => s.Season).OrderBy(s => s.Period.Start));

    public Season[] GetAllSeasons() => Read(l => l.Seasons.Select(s => s.Season).OrderBy(s => s.Period.Start));

    public RoleJobStepCategory[] GetRoleJobStepCategories() => Read(l => l.RoleJobStepCategories.OrderBy(c => c.Name));

    public PersonAttachmentCategory[] GetPersonAttachmentCategories() => throw new NotSupportedException();

    // Absence and account shift types open to the person (no person list, or the person in it) and valid within the period.
    private static IEnumerable<ShiftType> AbsentAndAccountShiftTypes(Lookups lookups, Period period, int personId)
    {
        return lookups.ShiftTypes
            .Where(s => s.IsAbsentOrAccount && (s.PersonIds.Length == 0 || s.PersonIds.Contains(personId)))
            .Where(s => DataStore.Covers(s.ValidFrom, s.ValidTo, period.Start, period.End))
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
