namespace Jalbeno.WebCore.Api.Data {
	/// <summary>
	/// A kind of role job step, offered in the job step lookups by id and name.
	/// </summary>
	public class RoleJobStepCategory {
		public int RoleJobStepCategoryId { get; set; }

		public string? Name { get; set; }
	}
}
