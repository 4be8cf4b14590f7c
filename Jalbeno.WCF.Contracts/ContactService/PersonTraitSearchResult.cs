/*
 * One trait on a person search result: the trait id, the trait type's id and name, and the value
 * as text.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts
{
    [DataContract]
    public class PersonTraitSearchResult
    {
        [DataMember]
        public int TraitId { get; set; }

        [DataMember]
        public int TraitTypeId { get; set; }

        [DataMember]
        public string TraitTypeName { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
