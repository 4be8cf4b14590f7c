/*
 * Renders a one-week personal duty roster page with a week text box, a refresh button, a
 * DevExtreme data grid of ShiftEntry rows served by the PersonalDutyRoster controller, and a
 * tooltip. ExecuteAsync writes the markup in order. An inline script declares the global
 * weekStringFilter, seeded from Model.YearWeek. The grid's and the shift lookup's load parameters
 * read that variable through a JS function on every request, so refreshing after changing it
 * reloads another week. Editing, cell preparation and saving go to the client-side
 * Jalbeno.dutyRosterValidator, whose endpoint URLs are filled in here from Url.Action.
 */
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Html;
    using Jalbeno.WebCore.Api.Data;
    using Jalbeno.WebCore.Models.PersonalDutyRoster;
    
    #line default
    using DevExtreme.AspNet.Mvc.Builders;
    using DevExtreme.AspNet.Mvc.Factories;
    using DevExtreme.AspNet.Mvc;
    
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"efe231754639dfd8dcf0575f4d78a4a81f35a0d9", @"/Views/PersonalDutyRoster/IndexTestMitGrid.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ece1d17e5b75ad2f2cc428e28706fd68f25ff4c0", @"/Views/_ViewImports.cshtml")]
    public class Views_PersonalDutyRoster_IndexTestMitGrid : Microsoft.AspNetCore.Mvc.Razor.RazorPage<PersonalDutyRosterModel>
    {
        #line hidden
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            
            #line 3 "/Views/PersonalDutyRoster/IndexTestMitGrid.cshtml"
  
	ViewData["Title"] = "MyRosterView";

#line default
#line hidden
            // The validator script must load before the inline block below, which constructs
            // Jalbeno.DutyRosterValidator at parse time.
            WriteLiteral("<script");
            BeginWriteAttribute("src", " src=\"", 165, "\"", 223, 1);
#line 23 "/Views/PersonalDutyRoster/IndexTestMitGrid.cshtml"
// Url.Content resolves the leading "~" against the app's path base, so the script path stays
// correct when the site is hosted under a sub-path.
WriteAttributeValue("", 171, Url.Content("~/js/jalbeno/dutyRosterValidator.js"), 171, 52, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(@" type=""text/javascript""></script>

<style type=""text/css"">
	.tooltipContent div {
		text-align: left;
	}
</style>

<script type=""text/javascript"">
	window.Jalbeno = window.Jalbeno || {};
	Jalbeno.dutyRosterValidator = new Jalbeno.DutyRosterValidator();
	Jalbeno.dutyRosterValidator.validateRosterEntryUrl = """);
#line 29 "/Views/PersonalDutyRoster/IndexTestMitGrid.cshtml"
                                                   // Write HTML-encodes the generated route before it
                                                   // lands inside the double-quoted JS string that the
                                                   // validator object uses as its validation endpoint.
                                                   Write(Url.Action("ValidateRosterEntry", "PersonalDutyRoster"));

#line default
#line hidden
            WriteLiteral("\";\r\n\tJalbeno.dutyRosterValidator.onSavingShiftUrl = \"");
#line 30 "/Views/PersonalDutyRoster/IndexTestMitGrid.cshtml"
                                                   Write(Url.Action("ValidateRosterShift", "PersonalDutyRoster"));

#line default
#line hidden
            WriteLiteral("\";\r\n\tvar weekStringFilter = \'");
#line 31 "/Views/PersonalDutyRoster/IndexTestMitGrid.cshtml"
                       // The filter starts with the same Model.YearWeek value that the "week" text
                       // box receives, so the first grid load matches what the box shows.
                       Write(Model.YearWeek);

#line default
#line hidden
            // refreshGrid must copy the text box value into weekStringFilter before calling
            // refresh, because the load parameters only read the variable, never the box.
            // isCloneIconVisible hides the clone button while its row is in edit mode.
            WriteLiteral(@"';

	function refreshGrid() {
		weekStringFilter = $(""#week"").dxTextBox(""instance"").option(""value"");
		$(""#shiftGrid"").dxDataGrid(""refresh"");
	}
	function dataGrid_beforeSend(operation, ajaxSettings, date, contractId, id) {
		if (operation !== ""load"") {
			ajaxSettings.data.date = date;
			ajaxSettings.data.contractId = contractId;
			ajaxSettings.data.dutyRosterId = id;
		}
	}
	var isCloneIconVisible = function (e) {
		return !e.row.isEditing ;
	}

	function cellValidationInfos(e) {

		if (e.ValidationInfos) {
			return ""&#8226;"";
		}

	}
	//<p>&#8226;fdfdf</p>
</script>

<h2>Persönlicher Dienstplan</h2>
");
            WriteLiteral("\r\n\r\n");
#line 466 "/Views/PersonalDutyRoster/IndexTestMitGrid.cshtml"
// The text box ID "week" is the one refreshGrid looks up, and the button's OnClick names the
// global refreshGrid function declared in the script above.
Write(Html.DevExtreme().Toolbar().Items(i =>
{
	i.Add()
		.Widget(w => w.TextBox()
			.ID("week")
			.Value(Model.YearWeek)
		)
		.Location(ToolbarItemLocation.Before);
	i.Add()
		.Widget(b => b.Button()
			.Icon("fas fa-sync dx-icon-14px")
			.OnClick("refreshGrid")
		)
		.Location(ToolbarItemLocation.Before);
}));

#line default
#line hidden
            WriteLiteral("\r\n\r\n");
#line 483 "/Views/PersonalDutyRoster/IndexTestMitGrid.cshtml"
// Rows are identified by ShiftEntryKey, which the update action relies on to match the edited
// entry. Selection is limited to one row at a time.
Write(Html.DevExtreme().DataGrid<ShiftEntry>()
				.ColumnAutoWidth(true)
				.ID("shiftGrid")
				.Selection(s => {
					s.Mode(SelectionMode.Single);
				})
				.OnInitNewRow( @"function(e) { Jalbeno.dutyRosterValidator.onInitNewRow(e); } ")
				.ShowBorders(true)
				.OnCellPrepared(@"function (e) { Jalbeno.dutyRosterValidator.onCellPrepared(e); }")
				.Editing(e =>
					{
						// The popup form lays items out in two columns. Date, ShiftId and Note
						// each span both columns, Start and End share one row, and Note gets a
						// 90-pixel text area.
						e.Mode(GridEditMode.Popup)
							.AllowUpdating(true)
							.AllowAdding(false)
							.Form(f => f
									.LabelLocation(FormLabelLocation.Left)
									.ColCount(2)
									.Items(i =>
									{
										i.AddSimpleFor(m => m.Date)
											.ColSpan(2);
										i.AddSimpleFor(m => m.ShiftId)
											.ColSpan(2);
										i.AddSimpleFor(m => m.Start);
										i.AddSimpleFor(m => m.End);
										i.AddSimpleFor(m => m.Note)
											.Editor(e => e.TextArea().Height(90))
											.ColSpan(2);
									})
							);
					})
					.Columns(ConfigureColumns)
				.DataSource(d => d.Mvc()
					.Controller("PersonalDutyRoster")
					.LoadAction("GetShiftEntriesByWeek")
					.UpdateAction("PutShift")
					.InsertAction("InsertShift")
					.Key("ShiftEntryKey")
					.LoadParams(new { paramWeek = new JS("function() {return weekStringFilter;}") })
				)
				.OnSaving(@"function (e) { Jalbeno.dutyRosterValidator.onSavingShift(e); }")
				)
;

#line default
#line hidden
            WriteLiteral("\r\n");
#line 517 "/Views/PersonalDutyRoster/IndexTestMitGrid.cshtml"
// A single tooltip instance is created with the ID "tooltip", placed to the right of its target,
// and left for client code to show.
Write(Html.DevExtreme().Tooltip()
				.ID("tooltip")
				.Position(Position.Right)
				);

#line default
#line hidden
            WriteLiteral("\r\n");
            WriteLiteral("\r\n\r\n");
            WriteLiteral("\r\n");
            WriteLiteral("\r\n\r\n");
            WriteLiteral("\r\n}");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<PersonalDutyRosterModel> Html { get; private set; }
        #line default
        /// <summary>
        /// The order of the Add calls is the grid's column order. When the grid runs short of
        /// width, DevExtreme hides the lowest HidingPriority first: the weekday column (2) goes
        /// first, then Note (5), and the columns at 10 go last.
        /// </summary>
        private void ConfigureColumns(CollectionFactory<DataGridColumnBuilder<ShiftEntry>> columns)
        {
        // This weekday column is computed rather than bound. Its cell value comes from the JS
        // function text produced by WeekdayTemplate.
        columns.Add()
            .HidingPriority(2)
            .Name("WD")
            .Caption("Tag")
            .Width(55)
            .CalculateCellValue(new DevExtreme.AspNet.Mvc.RazorBlock(WeekdayTemplate));
            // Editing is switched off here, so the Date item in the popup form shows the date
            // without letting it change.
            columns.AddFor(m => m.Date)
            .AllowEditing(false)
            .DataType(GridColumnDataType.DateTime).Format(@"dd.MM.yyyy")
				    .HidingPriority(10)
				    .Width(100);
            // This narrow column has no caption and holds the ValidationInfos value.
            columns.AddFor(m => m.ValidationInfos)
            .Caption("")
				    .Width(40);
            // The shift lookup loads its choices per week using the same weekStringFilter and
            // stores ShiftId while showing each shift's Name.
            columns.AddFor(m => m.ShiftId)
                .Caption("Schicht")
                .Width(100)
                .Lookup(lookup => lookup
					.DataSource(d => d.Mvc()
						.Controller("PersonalDutyRoster")
						.LoadAction("GetByCurrentPerson")
						.Key("ShiftId")
						.LoadParams(new { paramWeek = new JS("function() {return weekStringFilter;}") })
						.Key("ShiftId")
					)
					.DisplayExpr("Name")
					.ValueExpr("ShiftId")
				)
				.HidingPriority(10);
            // Start and End are stored as DateTime but shown as short time, and each gets a
            // time-only DateBox editor instead of the default one.
            columns.AddFor(m => m.Start)
				.DataType(GridColumnDataType.DateTime)
				.Format(Format.ShortTime)
				.EditCellTemplate(new DevExtreme.AspNet.Mvc.RazorBlock(StartTimeEditorTemplate))
				.HidingPriority(10)
				.Width(100);
            columns.AddFor(m => m.End)
				.DataType(GridColumnDataType.DateTime)
				.Format(Format.ShortTime)
				.EditCellTemplate(new DevExtreme.AspNet.Mvc.RazorBlock(EndTimeEditorTemplate))
				.HidingPriority(10)
				.Width(100);
            columns.AddFor(m => m.Note)
				.HidingPriority(5);
            // The buttons column combines the built-in Edit button with a clone button that the
            // validator object handles.
            columns.Add()
                .Type(GridCommandColumnType.Buttons)
				.HidingPriority(10)
				.Width(80)
                .Buttons(b =>
				{
					b.Add().Name(GridColumnButtonName.Edit);
					b.Add().Hint("Neu").Icon("repeat")
						.Visible(new JS("isCloneIconVisible"))
						.OnClick("function (e) { Jalbeno.dutyRosterValidator.addRow2(e); }");
				});
        
        }
        /// <summary>
        /// Returns the source of a JS function that maps a row's Date to a two-letter weekday. For
        /// example, a Wednesday gives getDay() = 3, which picks "Mi" from the seven-entry array
        /// that starts on Sunday.
        /// </summary>
        private IHtmlContent WeekdayTemplate(object item)
        {
            return new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_template_writer) => {
// PushWriter sends output into the template's writer instead of the page, so the literal becomes
// the HelperResult content. Each PushWriter must be followed by PopWriter, or later page output
// would go to the wrong writer.
PushWriter(__razor_template_writer);
WriteLiteral(@"
				                    function(data)
				                    {
				                    var date = new Date(data.Date);
				                    var dw = date.getDay();
				                    var wd = new Array(""So"", ""Mo"", ""Di"", ""Mi"", ""Do"", ""Fr"", ""Sa"");
				                    return wd[dw] ;
				                    }
			                     ");
PopWriter();
});
        }
        #line hidden
        private IHtmlContent StartTimeEditorTemplate(object item)
        {
            return new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_template_writer) => {
PushWriter(__razor_template_writer);
// The value and setValue identifiers come from the edit cell's template data. Picking a time
// writes it back to the row, and the clear button lets the time be set to null.
Write(Html.DevExtreme().DateBox()
							.OnValueChanged("function(e) { setValue(e.value); }")
							.Type(DateBoxType.Time)
							.ShowClearButton(true)
							.Value(new JS("value"))
						);
                        PopWriter();
});
        }
        #line hidden
        private IHtmlContent EndTimeEditorTemplate(object item)
        {
            return new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_template_writer) => {
PushWriter(__razor_template_writer);
// Builds the same editor as StartTimeEditorTemplate for the End column. Only the order of the
// builder calls differs.
Write(Html.DevExtreme().DateBox()
							.ShowClearButton(true)
							.OnValueChanged("function(e) { setValue(e.value); }")
							.Type(DateBoxType.Time)
							.Value(new JS("value"))
						);
                        PopWriter();
});
        }
        #line hidden
    }
}
#pragma warning restore 1591
