// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.ContactService.Contracts.DataContracts;
using Jalbeno.WCF.ContactService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

public class BodyMeasurementService : IBodyMeasurementService
{
    // The person's measurements, newest first; Latest gives only the newest one.
    public GetBodyMeasurementsResponse GetBodyMeasurements(GetBodyMeasurementsRequest request)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            var measurements = store.BodyMeasurements
                .Where(m => m.PersonId == request.PersonId)
                .OrderByDescending(m => m.Date)
                .Take(request.Latest ? 1 : int.MaxValue)
                .Select(m => SeedLoader.Clone(m))
                .ToArray();
            foreach (var measurement in measurements)
            {
                measurement.BodyMeasurementData = !request.IncludeBodyMeasurementData
                    ? []
                    : measurement.BodyMeasurementData
                        .Select(d => (Data: d, Measure: store.Lookups.BodyMeasures.FirstOrDefault(b => b.BodyMeasureId == d.BodyMeasureId)))
                        .OrderBy(x => x.Measure?.SortFemale ?? int.MaxValue)
                        .Select(x => { x.Data.BodyMeasureName = x.Measure?.Name; return x.Data; })
                        .ToArray();
            }
            return new GetBodyMeasurementsResponse { BodyMeasurements = measurements };
        }
    }
}
