/*
 * Holds a contact category's id, full name and short name.
 */
namespace Jalbeno.WebCore.Api.Data
{
    public class ContactCategory
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }
    }
}
