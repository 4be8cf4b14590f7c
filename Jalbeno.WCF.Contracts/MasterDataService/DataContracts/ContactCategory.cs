/*
 * A contact category's id, name and short name, each a plain DataMember named after its property.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class ContactCategory
    {
        [DataMember]
        public int ContactCategoryId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ShortName { get; set; }
    }
}
