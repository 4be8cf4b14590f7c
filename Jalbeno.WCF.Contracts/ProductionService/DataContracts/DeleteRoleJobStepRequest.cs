/*
 * Names the role job step to delete by its id only.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class DeleteRoleJobStepRequest
    {
        [DataMember]
        public int RoleJobStepId { get; set; }
    }
}
