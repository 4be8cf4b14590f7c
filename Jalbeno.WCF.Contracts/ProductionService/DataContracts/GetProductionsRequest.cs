using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    /// <summary>
    /// Every filter that is set narrows the result; an empty request gives all productions.
    /// </summary>
    [DataContract]
    public class GetProductionsRequest
    {
        [DataMember]
        public int[] ProductionIds { get; set; }

        [DataMember]
        public int[] Seasons { get; set; }

        [DataMember]
        public int? SeasonId { get; set; }

        [DataMember]
        public string SearchText { get; set; }

        [DataMember]
        public bool IncludeRoles { get; set; }

        [DataMember]
        public bool IncludeTimeFlow { get; set; }
    }
}
