/*
 * Has no data members, so an instance serializes with no content.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class PersonAttachmentCategory
    {
    }
}
