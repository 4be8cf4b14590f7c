/*
 * One trait condition for the contact search: the trait type, the comparison operator and the
 * value, kept as text.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts.DataContracts
{
    [DataContract]
    public class PersonTraitFilterCriteria
    {
        [DataMember]
        public int TraitTypeId { get; set; }

        [DataMember]
        public PersonTraitFilterConditionOperator ConditionOperator { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
