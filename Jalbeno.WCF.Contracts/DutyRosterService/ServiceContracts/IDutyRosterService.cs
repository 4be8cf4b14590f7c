/*
 * Contract for duty rosters: it lists departments, prints a roster to a file, reads entries by id
 * or by person over a Period, saves whole entries or single shifts, and reads a person's shifts.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.Common.Contracts.MessageContracts;
using Jalbeno.WCF.DutyRosterService.Contracts.DataContracts;
using Jalbeno.WCF.DutyRosterService.Contracts.MessageContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.DutyRosterService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IDutyRosterService
    {
        [OperationContract]
        Department[] GetDepartments();

        [OperationContract]
        CreateFileResultMessage CreateDutyRosterPrint(CreateDutyRosterPrintRequest request);

        /// <summary>
        /// Despite the plural name, returns a single DutyRosterEntryDTO for one id.
        /// </summary>
        [OperationContract]
        DutyRosterEntryDTO GetDutyRosterEntriesById(int id);

        [OperationContract]
        DutyRosterEntryDTO[] GetDutyRosterEntriesByPerson(Period period, int personId, bool includeCastShifts);

        /// <summary>
        /// Returns an entry rather than nothing, so the caller receives the service's version of
        /// what it saved.
        /// </summary>
        [OperationContract]
        DutyRosterEntryDTO SaveDutyRosterEntry(DutyRosterEntryDTO entry);

        [OperationContract]
        ShiftEntryDTO SaveShift(ShiftEntryDTO shift);

        [OperationContract]
        ShiftEntryDTO[] GetShiftsByPerson(Period period, int personId, bool includeCastShifts);
    }
}
