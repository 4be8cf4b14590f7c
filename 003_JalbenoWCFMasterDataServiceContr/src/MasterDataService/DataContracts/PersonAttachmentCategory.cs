using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class PersonAttachmentCategory
    {
        [DataMember]
        public int PersonAttachmentCategoryId { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
