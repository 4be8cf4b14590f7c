using System;

namespace Jalbeno.WebCore.Api.Data {
	/// <summary>
	/// Text fields default to empty strings rather than null, so readers never need a null check on
	/// them.
	/// </summary>
	public class Production {
		public int ProductionId { get; set; }

		/// <summary>
		/// Contains also optional the season name
		/// </summary>
		public string Title { get; set; } = string.Empty;

		/// <summary>
		/// This can also be used as alternative title
		/// </summary>
		public string OriginalTitle { get; set; } = string.Empty;

		public string Identifier { get; set; } = string.Empty;

		public string Author { get; set; } = string.Empty;
		public string Director { get; set; } = string.Empty;

		public DateTime? PremiereDate { get; set; }
	}
}
