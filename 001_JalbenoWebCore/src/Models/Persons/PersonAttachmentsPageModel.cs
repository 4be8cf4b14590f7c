/*
 * Person page model extended with the array of attachments to list.
 */
namespace Jalbeno.WebCore.Models.Persons
{
   public class PersonAttachmentsPageModel : PersonPageModel
   {
      public PersonAttachmentInfo[] Attachments { get; set; }
   }
}
