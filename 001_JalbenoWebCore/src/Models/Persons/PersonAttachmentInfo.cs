/*
 * Describes one file attached to a person, with owner, category, timestamps, sort order and MIME
 * type, and derives the MIME category from that type.
 */
using System;

namespace Jalbeno.WebCore.Models.Persons
{
   public class PersonAttachmentInfo
   {
      public int PersonAttachmentId { get; set; }
      public int PersonId { get; set; }
      public string Name { get; set; }
      public string OriginalFileName { get; set; }
      public string Note { get; set; }
      public DateTime? LastModifiedOn { get; set; }
      public DateTime? CreatedOn { get; set; }
      public int Sort { get; set; }
      public int OwnerId { get; set; }
      public string OwnerName { get; set; }
      public int? CategoryId { get; set; }
      public string CategoryName { get; set; }
      public string MimeType { get; set; }
      /// <summary>
      /// Returns the part of MimeType before the first slash, so "image/png" gives "image"; it
      /// yields null when MimeType is null or contains no slash.
      /// </summary>
      public string MimeTypeCategory
      {
         get
         {
            if (MimeType == null)
            {
               return null;
            }
            int slashIndex = MimeType.IndexOf('/');
            if (slashIndex == -1)
            {
               return null;
            }
            var mimeTypeCategory = MimeType.Substring(0, slashIndex);
            return mimeTypeCategory;
         }
      }
   }
}
