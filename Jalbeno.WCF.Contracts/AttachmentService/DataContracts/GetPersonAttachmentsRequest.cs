using Jalbeno.WCF.MasterDataService.Contracts;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AttachmentService.Contracts.DataContracts
{
    [DataContract]
    public class GetPersonAttachmentsRequest
    {
        [DataMember]
        public int PersonId { get; set; }

        /// <summary>
        /// When set, only the attachments with this special use; null gives all of them.
        /// </summary>
        [DataMember]
        public SpecialPictureUsage? SpecialPictureUsage { get; set; }
    }
}
