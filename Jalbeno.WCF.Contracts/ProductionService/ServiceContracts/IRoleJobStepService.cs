/*
 * Get, add, update and delete for role job steps, each with its own request type; the three
 * operations that change data reply with OperationResult subtypes, while get returns the step
 * itself.
 */
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.ProductionService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IRoleJobStepService
    {
        [OperationContract]
        GetRoleJobStepResponse GetRoleJobStep(GetRoleJobStepRequest request);

        [OperationContract]
        AddRoleJobStepResponse AddRoleJobStep(AddRoleJobStepRequest request);

        [OperationContract]
        UpdateRoleJobStepResponse UpdateRoleJobStep(UpdateRoleJobStepRequest request);

        [OperationContract]
        DeleteRoleJobStepResponse DeleteRoleJobStep(DeleteRoleJobStepRequest request);
    }
}
