namespace Jalbeno.WebCore.Api.Data {
	/// <summary>
	/// A single trait condition; a filter may carry several of these in PersonFilter.TraitFilter.
	/// </summary>
	public class PersonTraitFilterCriteria {
		/// <summary>
		/// An Id referencing the person trait type
		/// </summary>
		public int TraitTypeId { get; set; } = default;


		/// <summary>
		/// The operator how to compare the values of the filter criteria
		/// </summary>
		public PersonTraitFilterConditionOperator ConditionOperator { get; set; }


		/// <summary>
		/// The value as string which will be compared to the DataType of the TraitType
		/// For <see cref="PersonTraitDataType.Bool" />: "true" or "false"
		/// For <see cref="PersonTraitDataType.Text"/>: "whatever string"
		/// !!! For <see cref="PersonTraitDataType.Date"/>: converted to the current user cultur of the calculating service will be a datetime converted to string (.NET DateTime.ToString())
		/// For <see cref="PersonTraitDataType.Int"/>: converted to int32 will be compared
		/// !!! For <see cref="PersonTraitDataType.Decimal"/>,: "any positive or negative decimal value" 
		/// </summary>
		public string? Value { get; set; } = default;
	}
}
