/*
 * A shift type keyed by ShiftId. HasTimes is true only when both start and end times are set, and
 * ToString shows id and name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Jalbeno.WebCore.Api.Data {
	public class ShiftType {
		[Key]
		public int ShiftId { get; set; }

		public string? Name { get; set; }

		public DateTime? StartTime { get; set; }

		public DateTime? EndTime { get; set; }

		public bool HasTimes => StartTime.HasValue && EndTime.HasValue;

		public override string ToString()
		{
			return $"Id: {ShiftId} Name: {Name}";
		}
	}

}
