/*
 * A scene's id, name and optional duration; RoleJobStep copies all three as Scene-prefixed fields.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class Scene
    {
        [DataMember]
        public int SceneId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int? Duration { get; set; }
    }
}
