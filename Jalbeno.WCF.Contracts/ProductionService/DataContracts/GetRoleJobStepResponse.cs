/*
 * Holds the RoleJobStep that GetRoleJobStep sends back, which may be null.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class GetRoleJobStepResponse
    {
        [DataMember]
        public RoleJobStep RoleJobStep { get; set; }
    }
}
