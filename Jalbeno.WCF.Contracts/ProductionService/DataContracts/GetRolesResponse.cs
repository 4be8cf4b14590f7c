/*
 * Wraps the Role array that IRoleService.GetRoles returns.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class GetRolesResponse
    {
        [DataMember]
        public Role[] Roles { get; set; }
    }
}
