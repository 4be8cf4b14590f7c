/*
 * One job step of a role, used by IRoleJobStepService and in Role's PreparationJobs and SceneJobs;
 * it flattens its category, an optional person and an optional scene into id and name pairs.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class RoleJobStep
    {
        [DataMember]
        public int RoleJobStepId { get; set; }

        [DataMember]
        public int RoleId { get; set; }

        [DataMember]
        public string RoleShortName { get; set; }

        [DataMember]
        public int RoleJobStepCategoryId { get; set; }

        [DataMember]
        public string RoleJobStepCategoryName { get; set; }

        [DataMember]
        public int Sort { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int? OnlyPersonId { get; set; }

        [DataMember]
        public string OnlyPersonKeyName { get; set; }

        /// <summary>
        /// SceneId, SceneName and SceneDuration mirror Scene's SceneId, Name and Duration.
        /// </summary>
        [DataMember]
        public int? SceneId { get; set; }

        [DataMember]
        public string SceneName { get; set; }

        [DataMember]
        public int? SceneDuration { get; set; }
    }
}
