/*
 * Groups the three integer identifiers of an activity, a contract and a role.
 */
namespace Jalbeno.WebCore.Models.Orchestra
{
   public class AddCastData
   {
      public int ActivityId { get; set; }
      public int ContractId { get; set; }
      public int RoleId { get; set; }
   }
}
