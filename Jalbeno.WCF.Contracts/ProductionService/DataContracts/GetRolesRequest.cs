/*
 * Selects roles by id for IRoleService.GetRoles; each Include flag has a matching array on Role,
 * and IncludeBasicCastSeasonId is optional.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class GetRolesRequest
    {
        /// <summary>
        /// Null and an empty array both survive serialization as distinct values.
        /// </summary>
        [DataMember]
        public int[] RoleIds { get; set; }

        [DataMember]
        public bool IncludeBasicCast { get; set; }

        [DataMember]
        public int? IncludeBasicCastSeasonId { get; set; }

        [DataMember]
        public bool IncludePositionInfos { get; set; }

        [DataMember]
        public bool IncludePreparationJobs { get; set; }

        [DataMember]
        public bool IncludeSceneJobs { get; set; }
    }
}
