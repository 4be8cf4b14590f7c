/*
 * WCF service contract with a single operation that runs a contact search.
 */
using Jalbeno.WCF.ContactService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.ContactService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IContactService
    {
        [OperationContract]
        SearchContactsResult SearchContacts(SearchContactsRequest request);
    }
}
