/*
 * One role of a production, returned inside Production or by IRoleService.GetRoles. Besides its
 * own fields, it carries the names of its owner group and role type, several flags, and four
 * arrays that match the Include flags of GetRolesRequest.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class Role
    {
        [DataMember]
        public int RoleId { get; set; }

        /// <summary>
        /// ProductionId and ProductionTitle let a role returned by GetRoles name its production
        /// without a Production object.
        /// </summary>
        [DataMember]
        public int ProductionId { get; set; }

        [DataMember]
        public string ProductionTitle { get; set; }

        [DataMember]
        public int Pos { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ShortName { get; set; }

        [DataMember]
        public int GroupSize { get; set; }

        [DataMember]
        public string OwnerGroupName { get; set; }

        [DataMember]
        public string RoleTypeName { get; set; }

        /// <summary>
        /// Two integer fields, RoleTypeCategory and RoleTypeCategoryId, are both sent; neither is
        /// derived from the other here.
        /// </summary>
        [DataMember]
        public int RoleTypeCategory { get; set; }

        [DataMember]
        public int RoleTypeCategoryId { get; set; }

        [DataMember]
        public string RoleTypeCategoryName { get; set; }

        [DataMember]
        public bool AutoCast { get; set; }

        [DataMember]
        public bool IsInactive { get; set; }

        [DataMember]
        public bool IsProductionTeam { get; set; }

        [DataMember]
        public bool IsStarRole { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public bool Publish { get; set; }

        [DataMember]
        public BasicCast[] BasicCasts { get; set; }

        [DataMember]
        public RolePositionInfo[] PositionInfos { get; set; }

        [DataMember]
        public RoleJobStep[] PreparationJobs { get; set; }

        [DataMember]
        public RoleJobStep[] SceneJobs { get; set; }
    }
}
