namespace Jalbeno.WebCore.Api.Data {
	/// <summary>
	/// How a trait value is compared with the value of a trait filter criteria.
	/// </summary>
	public enum PersonTraitFilterConditionOperator {
		Equal,
		NotEqual,
		LessThan,
		LessThanOrEqual,
		GreaterThan,
		GreaterThanOrEqual,
		Contains
	}
}
