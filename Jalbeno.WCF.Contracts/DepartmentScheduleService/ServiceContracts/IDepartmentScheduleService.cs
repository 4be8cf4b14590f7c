/*
 * Contract for the department schedule: it lists departments as the MasterDataService Department
 * type and returns schedule data for a department or a contract within a Period. It adds and
 * removes casts through separate check and action calls, stores a work-area filter and a
 * production-contract filter flag, and prints casts to a file.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.Common.Contracts.MessageContracts;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.MessageContracts;
using Jalbeno.WCF.MasterDataService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IDepartmentScheduleService
    {
        [OperationContract]
        Department[] GetDepartmentsUserCanReadOrWrite();

        [OperationContract]
        bool GetProductionContractFilterEnabled();

        [OperationContract]
        void SetProductionContractFilterEnabled(bool enabled);

        [OperationContract]
        DepartmentScheduleData GetScheduleData(int departmentId, Period period);

        [OperationContract]
        DepartmentScheduleData GetScheduleDataForContract(int contractId, Period period);

        /// <summary>
        /// The check returns an OperationResult, while AddCast returns nothing; AddCast takes
        /// roleId before contractId, the reverse of this order, so callers passing arguments by
        /// position must swap them.
        /// </summary>
        [OperationContract]
        OperationResult CanAddCast(int activityId, int contractId, int roleId);

        [OperationContract]
        void AddCast(int activityId, int roleId, int contractId);

        /// <summary>
        /// Takes contractId first, while GetCast takes activityId first.
        /// </summary>
        [OperationContract]
        CastableRole[] GetCastableRoles(int contractId, int activityId);

        [OperationContract]
        Cast[] GetCast(int activityId, int contractId);

        [OperationContract]
        OperationResult CanDeleteCast(int castId, int contractId);

        [OperationContract]
        void DeleteCast(int castId, int contractId);

        [OperationContract]
        WorkAreaFilterItem[] GetWorkareaFilter(int departmentId);

        [OperationContract]
        void SaveWorkAreaFilter(int departmentId, int[] visibleWorkAreaIds);

        [OperationContract]
        CreateFileResultMessage PrintCast(PrintCastRequest request);
    }
}
