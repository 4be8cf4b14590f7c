/*
 * Asks IRoleJobStepService.GetRoleJobStep for one step by its id.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class GetRoleJobStepRequest
    {
        [DataMember]
        public int RoleJobStepId { get; set; }
    }
}
