/*
 * Contact search criteria sent to IContactService. The nullable fields are filters that can be
 * left out, and the name fields and personnel number are strings. The Include flags choose which
 * related data return with each PersonSearchResult. Each Apply...FilterToData flag sits next to
 * its matching contract or trait filter.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts.DataContracts
{
    [DataContract]
    public class SearchContactsRequest
    {
        [DataMember]
        public int? PersonId { get; set; }

        [DataMember]
        public string PersonalNumber { get; set; }

        [DataMember]
        public string AnyName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string SearchName { get; set; }

        [DataMember]
        public int? DepartmentId { get; set; }

        /// <summary>
        /// ContractStart and ContractEnd are separately nullable, so one bound can be given without
        /// the other.
        /// </summary>
        [DataMember]
        public DateTime? ContractStart { get; set; }

        [DataMember]
        public DateTime? ContractEnd { get; set; }

        [DataMember]
        public int? PersonOwnerId { get; set; }

        [DataMember]
        public int? ContractOwnerId { get; set; }

        [DataMember]
        public int? ContactCategoryId { get; set; }

        /// <summary>
        /// Each entry is one PersonTraitFilterCriteria, naming a trait type, an operator and a text
        /// value.
        /// </summary>
        [DataMember]
        public PersonTraitFilterCriteria[] TraitFilter { get; set; }

        [DataMember]
        public bool IncludeContactData { get; set; }

        [DataMember]
        public bool IncludeContractData { get; set; }

        [DataMember]
        public bool ApplyContractFilterToData { get; set; }

        [DataMember]
        public bool IncludeTraitData { get; set; }

        [DataMember]
        public bool ApplyTraitFilterToData { get; set; }

        [DataMember]
        public bool IncludeProfilePictureData { get; set; }
    }
}
