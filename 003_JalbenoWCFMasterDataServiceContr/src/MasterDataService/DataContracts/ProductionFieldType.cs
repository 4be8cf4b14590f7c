using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class ProductionFieldType
    {
        [DataMember]
        public int ProductionFieldTypeId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public ShowOnProductionFieldPage ShowOnProductionFieldPage { get; set; }
    }
}
