/*
 * Single operation: GetRoles takes a GetRolesRequest and returns the selected roles in
 * GetRolesResponse.
 */
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.ProductionService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IRoleService
    {
        [OperationContract]
        GetRolesResponse GetRoles(GetRolesRequest request);
    }
}
