/*
 * One contract of a person, with optional start, end, owner group and department.
 */
using System;

namespace Jalbeno.WebCore.Api.Data {
	public class PersonContract {
		public int Id { get; set; }

		public DateTime? Start { get; set; }

		public DateTime? End { get; set; }

		public OwnerGroup? Owner { get; set; }

		public Department? Department { get; set; }
	}
}
