/*
 * Metadata record for a file attached to a person, passed over WCF. It holds names, note,
 * ordering, owner and category, but no file content.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AttachmentService.Contracts.DataContracts
{
    [DataContract]
    public class PersonAttachment
    {
        [DataMember]
        public int PersonAttachmentId { get; set; }

        [DataMember]
        public int PersonId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string OriginalFileName { get; set; }

        [DataMember]
        public string Note { get; set; }

        /// <summary>
        /// Both timestamps are nullable, so either may be missing from a record.
        /// </summary>
        [DataMember]
        public DateTime? LastModifiedOn { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public int Sort { get; set; }

        [DataMember]
        public int OwnerId { get; set; }

        [DataMember]
        public int? CategoryId { get; set; }
    }
}
