namespace Jalbeno.WebCore.Api.Data {
	/// <summary>
	/// Defines how the string values of traits with this type are read when filtering.
	/// </summary>
	public class PersonTraitType {
		/// <summary>
		/// Gets or sets the id which is defined by operations and cannot be changed.
		/// </summary>
		public int Id { get; set; }


		/// <summary>
		/// Name of the person trait type
		/// </summary>
		public string? Name { get; set; }


		/// <summary>
		/// The data type of the trait
		/// </summary>
		public PersonTraitDataType DataType { get; set; }
	}
}
