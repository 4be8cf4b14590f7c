/*
 * Category id and name; RoleJobStep copies both as RoleJobStepCategoryId and
 * RoleJobStepCategoryName.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class RoleJobStepCategory
    {
        [DataMember]
        public int RoleJobStepCategoryId { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
