/*
 * Same two integer properties as GetCastData: a contract id and an activity id.
 */
namespace Jalbeno.WebCore.Controllers
{
    public class GetCastableRolesData
    {
        public int ContractId { get; set; }

        public int ActivityId { get; set; }
    }
}
