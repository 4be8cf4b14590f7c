/*
 * One contract within a person search result: its id, optional start and end, and its department
 * and owner group, each given by id and name.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts
{
    [DataContract]
    public class PersonContractSearchResult
    {
        [DataMember]
        public int ContractId { get; set; }

        [DataMember]
        public DateTime? Start { get; set; }

        [DataMember]
        public DateTime? End { get; set; }

        [DataMember]
        public int DepartmentId { get; set; }

        [DataMember]
        public string DepartmentName { get; set; }

        [DataMember]
        public int OwnerGroupId { get; set; }

        [DataMember]
        public string OwnerGroupName { get; set; }
    }
}
