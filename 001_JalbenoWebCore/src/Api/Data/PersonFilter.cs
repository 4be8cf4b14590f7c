/*
 * Body of the person search POST, which is mapped into the contact service's search request.
 * Nullable members may be omitted from the JSON, and the boolean flags are false when left out.
 */
using System;

namespace Jalbeno.WebCore.Api.Data {
	public class PersonFilter {
		public int? PersonId { get; set; }

		public string? PersonalNumber { get; set; }

		public string? AnyName { get; set; }

		public string? FirstName { get; set; }

		public string? LastName { get; set; }

		public string? SearchName { get; set; }

		public int? DepartmentId { get; set; }

		public DateTime? ContractStart { get; set; }

		public DateTime? ContractEnd { get; set; }

		public int? PersonOwnerId { get; set; }

		public int? ContractOwnerId { get; set; }

		public int? ContactCategoryId { get; set; }

		/// <summary>
		/// Each entry pairs a trait type id with an operator and a string value, read according to
		/// the trait's data type.
		/// </summary>
		public PersonTraitFilterCriteria[]? TraitFilter { get; set; }

		public bool IncludeContractData { get; set; }

		public bool ApplyContractFilterToData { get; set; }

		public bool IncludeTraitData { get; set; }

		public bool ApplyTraitFilterToData { get; set; }

		public bool IncludeProfilePictureData { get; set; }
	}
}
