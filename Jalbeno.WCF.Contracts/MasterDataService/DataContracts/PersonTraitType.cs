/*
 * Carries one person trait type over WCF: its value kind as a FieldDataType from the common
 * contracts, plus its owner group and optional parent, each sent as both id and name.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class PersonTraitType
    {
        [DataMember]
        public int PersonTraitTypeId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public FieldDataType DataType { get; set; }
        
        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public int OwnerGroupId { get; set; }

        [DataMember]
        public string OwnerGroupName { get; set; }

        [DataMember]
        public string Settings { get; set; }

        /// <summary>
        /// Nullable, so a trait type with no parent sends null instead of an id.
        /// </summary>
        [DataMember]
        public int? ParentPersonTraitTypeId { get; set; }

        [DataMember]
        public string ParentPersonTraitTypeName { get; set; }

    }

}
