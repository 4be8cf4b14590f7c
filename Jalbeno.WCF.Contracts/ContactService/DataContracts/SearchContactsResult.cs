/*
 * Reply to a contact search, holding the matching persons plus the inherited Success and Message.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts.DataContracts
{
    [DataContract]
    public class SearchContactsResult : OperationResult
    {
        [DataMember]
        public PersonSearchResult[] SearchResults { get; set; }
    }
}
