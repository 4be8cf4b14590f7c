/*
 * Row returned by the contact search: a person's names, personnel number, owner, contact
 * categories, profile picture details, and contract and trait lists. ContactCategory comes from
 * the master data contracts through the using directive. The contract and trait result types live
 * in the enclosing ContactService.Contracts namespace, so they resolve without one.
 */
using Jalbeno.WCF.MasterDataService.Contracts.DataContracts;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts.DataContracts
{
    [DataContract]
    public class PersonSearchResult
    {
        [DataMember]
        public int PersonId { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string SearchName { get; set; }

        [DataMember]
        public string CivilFirstName { get; set; }

        [DataMember]
        public string CivilLastName { get; set; }

        [DataMember]
        public string SalutationName { get; set; }

        [DataMember]
        public string AcademicTitle { get; set; }

        [DataMember]
        public string PersonnelNumber { get; set; }

        [DataMember]
        public int OwnerId { get; set; }

        [DataMember]
        public string OwnerName { get; set; }

        [DataMember]
        public ContactCategory[] ContactCategories { get; set; }

        /// <summary>
        /// Nullable, so a result can carry no picture id; extension and size sit beside it as plain
        /// fields.
        /// </summary>
        [DataMember]
        public int? ProfilePictureId { get; set; }

        [DataMember]
        public string ProfilePictureExtension { get; set; }

        [DataMember]
        public long ProfilePictureSize { get; set; }

        [DataMember]
        public PersonContractSearchResult[] Contracts { get; set; }

        [DataMember]
        public PersonTraitSearchResult[] Traits { get; set; }
    }
}
