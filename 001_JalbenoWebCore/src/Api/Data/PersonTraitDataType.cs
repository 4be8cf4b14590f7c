namespace Jalbeno.WebCore.Api.Data {
	/// <summary>
	/// Data type of a person trait; decides how a trait filter value is read.
	/// </summary>
	public enum PersonTraitDataType {
		Text,
		Int,
		Decimal,
		Bool,
		Date
	}
}
