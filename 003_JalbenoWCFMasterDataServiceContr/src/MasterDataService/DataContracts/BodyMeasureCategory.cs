using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class BodyMeasureCategory
    {
        [DataMember]
        public int BodyMeasureCategoryId { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
