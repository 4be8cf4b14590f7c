/*
 * Holds a contract id and an activity id as settable integers.
 */
namespace Jalbeno.WebCore.Controllers
{
    public class GetCastData
    {
        public int ContractId { get; set; }

        public int ActivityId { get; set; }
    }
}
