/*
 * Contract for a person's statuses: it lists the shift types the person may write, reads statuses
 * by period or by id, and validates, saves or deletes one.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.PersonStatusService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.PersonStatusService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IPersonStatusService
    {
        [OperationContract]
        ShiftTypeDTO[] GetWritableShiftTypes(int personId);

        [OperationContract]
        EditablePersonStatusDto[] GetPersonStatusByPerson(Period period, int personId);

        [OperationContract]
        EditablePersonStatusDto GetEditablePersonStatusByID(int personStatusId);

        /// <summary>
        /// Validation returns a whole EditablePersonStatusDto, the type that carries
        /// ValidationInfos, rather than a flag.
        /// </summary>
        [OperationContract]
        EditablePersonStatusDto ValidatePersStatusDTO(EditablePersonStatusDto personStatus);

        [OperationContract]
        EditablePersonStatusDto SavePersStatus(EditablePersonStatusDto personStatus);

        [OperationContract]
        bool DeletePersonStatusDTO(EditablePersonStatusDto personStatus);
    }
}
