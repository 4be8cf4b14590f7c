/*
 * A person's trait: its type id and name plus a string value.
 */
namespace Jalbeno.WebCore.Api.Data {
	public class PersonTrait {
		public int Id { get; set; }

		public int TraitTypeId { get; set; }

		public string? TraitTypeName { get; set; }

		public string? Value { get; set; }
	}
}
