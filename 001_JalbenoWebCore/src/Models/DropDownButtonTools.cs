/*
 * Builds data sources for drop-down buttons. One source is a list of file-format items taken from
 * the PrintFileFormat enum. The other is a fixed list of calendar-subscription targets, with icon
 * paths resolved through the caller's IUrlHelper. Both methods are static, share no state, and
 * build a new list on each call.
 */
namespace Jalbeno.WebCore.Models
{
	using System.Linq;

	using Microsoft.AspNetCore.Mvc;

	using Jalbeno.WCF.Common.Contracts.DataContracts;
	using Jalbeno.WebCore.Models.WebCalendar;

	public class DropDownButtonTools
	{
		/// <summary>Ermittelt die Datenquelle für den Button zur Auswahl des Dateiformates</summary>
		/// <param name="args">Auflistung aller Dateiformate, welche in die Datenquelle aufgenommen werden sollen</param>
		/// <returns>Datenquelle für den Button zur Auswahl des Dateiformates</returns>
		/// <remarks>Sollte keines der Datenformate mitgegeben werden (leere Auflistung), so werden alle möglichen
		/// Datenformate bereitgestellt</remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage(category: "Microsoft.Design", checkId: "CA1002:DoNotExposeGenericLists",
			Justification = "Diese Funktionalität wird an die DevExtreme-Komponente weitergegeben und zur Binding genutzt")]
		public static System.Collections.Generic.IList<ExtendedListItemData> GetPrintFileFormatDataSource(
			params PrintFileFormat[] args)
		{
			// An empty params array means "no filter", so every defined enum value is offered
			// instead.
			if (args.Length == 0)
			{
				args = System.Enum.GetValues(typeof(PrintFileFormat)).Cast<PrintFileFormat>().ToArray();
			}
			// Each format gives one item, and repeated formats in args give repeated items. The
			// "G" name serves as both Value and Text, and its lower-case form completes the icon
			// class: a value named Xlsx gives "fas fa-file-xlsx".
			System.Collections.Generic.List<ExtendedListItemData> printFileFormatDataSource =
				(from printFileFormat in args
				 select new { fileFormat = printFileFormat, name = printFileFormat.ToString("G") } into nameAndFileFormat
				 select new ExtendedListItemData
				 {
					 Value = nameAndFileFormat.name,
					 Text = nameAndFileFormat.name,
					 icon = $"fas fa-file-{nameAndFileFormat.name.ToLowerInvariant()}"
				 }).ToList();

			return printFileFormatDataSource;
		}

		public static System.Collections.Generic.List<WebCalendarSubscriptionItemModel> GetWebCalendarSubscriptionDataSource(
			IUrlHelper url)
		{
			// The three entries come in a fixed order. url.Content turns each "~/" path into one
			// under the application's base path. Only the Outlook entry sets IsSupportingWebcals,
			// and only the Google entry sets IsAndroid.
			var ret = new System.Collections.Generic.List<WebCalendarSubscriptionItemModel>
			{
				new WebCalendarSubscriptionItemModel
				{
					DisplayText = "Outlook",
					IconUrl = url.Content("~/images/icon-outlookcom-t5.svg"),
					IsSupportingWebcals = true
				},
				new WebCalendarSubscriptionItemModel
				{
					DisplayText = "Apple",
					IconUrl = url.Content("~/images/icon-apple-t5.svg"),
					IsSupportingWebcals = false
				},
				new WebCalendarSubscriptionItemModel
				{
					DisplayText = "Google (online)",
					IconUrl = url.Content("~/images/icon-google-t5.svg"),
					IsSupportingWebcals = false,
					IsAndroid = true
				}
			};

			return ret;
		}
	}
}
