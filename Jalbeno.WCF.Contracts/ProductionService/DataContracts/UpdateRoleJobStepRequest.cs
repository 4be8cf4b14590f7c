/*
 * Sends the full RoleJobStep to UpdateRoleJobStep, not just the changed fields.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class UpdateRoleJobStepRequest
    {
        [DataMember]
        public RoleJobStep RoleJobStep { get; set; }
    }
}
