/*
 * Search criteria for productions: optional season id and free text.
 */
namespace Jalbeno.WebCore.Api.Data {
	public class ProductionFilter {
		public int? SeasonId { get; set; }

		public string? SearchText { get; set; }
	}
}
