/*
 * Models roster days for the API. A RosterEntry holds a date, note, status and its ShiftEntry
 * items, and builds Summary from the shifts that are not empty. Each ShiftEntry carries start and
 * end times, a shift id and name, colors and validation infos. It renders itself through
 * DisplayText, which ToString returns, so Summary is made of DisplayText values. Newtonsoft
 * attributes write ShiftName as "Shift" and leave null notes and validation infos out of the JSON.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Linq;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Newtonsoft.Json;

namespace Jalbeno.WebCore.Api.Data {
	public class RosterEntry {

		public RosterEntry()
		{
		}

		public RosterEntry(DateTime date, int rosterEntryId)
		{
			Date = date;
			RosterEntryId = rosterEntryId;
		}

		public int? RosterEntryId { get; set; }

		public int? ContractId { get; set; }

		[DataType(DataType.Date)]
		public DateTime Date { get; set; }

		[CanBeNull]
		[JsonProperty(PropertyName = "Note", NullValueHandling = NullValueHandling.Ignore)]
		public string? Note { get; set; }

		public ShiftEntry[]? ShiftEntries { get; set; }

		/// <summary>
		/// Null when ShiftEntries is null; otherwise the ToString text of each shift whose IsEmpty
		/// is false, passed to JoinToString with ", " as separator.
		/// </summary>
		public string? Summary => ShiftEntries?.Where(n => !n.IsEmpty).JoinToString(", ", n => n.ToString());

		public string? Warnings { get; set; }

		public string? StatusName { get; set; }

		public bool IsEditable { get; set; }
	}

	public class ShiftEntry : IValidatableObject {
		public const string c_Prefix = "WS";

		/// <summary>
		/// The parameterless constructor sets the key to "*" so the non-nullable key starts with a
		/// value.
		/// </summary>
		public ShiftEntry()
		{
			ShiftEntryKey = "*";
		}

		public ShiftEntry(int? contractId, DateTime date, string shiftEntryKey)
		{
			ContractId = contractId;
			Date = date;
			ShiftEntryKey = shiftEntryKey;
		}

		public ShiftEntry(int? contractId, DateTime date)
		{
			ContractId = contractId;
			Date = date;
			// The key is the literal "Date" followed by the date as yyyy-MM-dd, with the time part
			// dropped. Any two entries built this way for the same day therefore share a key,
			// whatever their contract.
			ShiftEntryKey = "Date" + date.ToString("yyyy-MM-dd");
		}

		public int? ContractId { get; set; }

		public int[]? CastIds { get; set; }


		public bool IsEditable { get; set; } = false;

		public Color? BackColor { get; set; }

		public Color? NoteBackColor { get; set; }

		public Color? ForeColor { get; set; }

		public Color? NoteForeColor { get; set; }

		/// <summary>
		/// Each Html property is empty when its color is unset. Otherwise it is ColorTranslator's
		/// HTML form, which is a name for named colors and a #RRGGBB string for others.
		/// </summary>
		public string BackColorHtml => BackColor.HasValue ? ColorTranslator.ToHtml(BackColor.Value) : string.Empty;

		public string NoteBackColorHtml => NoteBackColor.HasValue
			? ColorTranslator.ToHtml(NoteBackColor.Value)
			: string.Empty;

		public string ForeColorHtml => ForeColor.HasValue ? ColorTranslator.ToHtml(ForeColor.Value) : string.Empty;

		public string NoteForeColorHtml => NoteForeColor.HasValue
			? ColorTranslator.ToHtml(NoteForeColor.Value)
			: string.Empty;

		[Key]
		public string ShiftEntryKey { get; set; }

		[DisplayName("Datum")]
		[DataType(DataType.Date)]
		public DateTime Date { get; set; }

		public int? RosterEntryId { get; set; }


		[DisplayName("Kommt")]
		[DataType(DataType.Time)]
		public DateTime Start { get; set; }

		[DisplayName("Geht")]
		[DataType(DataType.Time)]
		public DateTime? End { get; set; }


		[DisplayName("Dienstart")]
		public int? ShiftId { get; set; }

		[CanBeNull]
		[JsonProperty(PropertyName = "Shift", NullValueHandling = NullValueHandling.Ignore)]
		public string? ShiftName { get; set; }

		public string? StatusName { get; set; }

		[CanBeNull]
		[JsonProperty(PropertyName = "Note", NullValueHandling = NullValueHandling.Ignore)]
		public string? Note { get; set; }

		/// <summary>
		/// A shift counts as empty when End is null and ShiftId is missing or 0. Start is not
		/// checked, so an entry with only a start time is still empty and is skipped in Summary.
		/// </summary>
		public bool IsEmpty => End is null && (ShiftId.HasValue ? ShiftId.Value == 0 : true);

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Jalbeno.WCF.DutyRosterService.Contracts.DataContracts.ValidationInfoDTO[]? ValidationInfos { get; set; }

		/// <summary>
		/// The start and end short time strings are joined with "-" only when End is set. ShiftName
		/// is appended only when ShiftId is set and non-zero. Both time strings follow the current
		/// culture.
		/// </summary>
		public string DisplayText =>
			(End.HasValue
				? Start.ToShortTimeString().Add(End.Value.ToShortTimeString(), "-")
				: "").AddWithSpace(ShiftId.HasValue && ShiftId.Value != 0
					? ShiftName
					: string.Empty);

		public override string ToString()
		{
			return DisplayText;
		}

		/// <summary>
		/// Yields no results, so validating a ShiftEntry through this method reports no errors.
		/// </summary>
		public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			yield break;
		}
	}
}
