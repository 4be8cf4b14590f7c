namespace Jalbeno.WebCore.Api.Data {
	/// <summary>
	/// A season, offered in the season choice by id and name.
	/// </summary>
	public class Season {
		public int SeasonId { get; set; }

		public string? Name { get; set; }
	}
}
