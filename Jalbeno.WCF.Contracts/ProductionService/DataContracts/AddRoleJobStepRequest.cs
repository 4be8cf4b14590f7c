/*
 * Data-contract request for AddRoleJobStep, wrapping the whole RoleJobStep to add.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class AddRoleJobStepRequest
    {
        [DataMember]
        public RoleJobStep RoleJobStep { get; set; }
    }
}
