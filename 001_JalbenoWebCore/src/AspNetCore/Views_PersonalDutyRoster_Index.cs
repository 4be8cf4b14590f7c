/*
 * Renders the personal duty roster page for a period given as the string model. The head section
 * adds table and weekday styles, and the scripts section loads three script files. An inline
 * script then creates the shared Jalbeno.personalDutyRoster object and gives it the EditShift and
 * GetDutyRosterTable URLs. The body writes a period toolbar, an empty table container, a hidden
 * edit-shift popup, a tooltip and a hidden load panel. Every button handler calls a method on that
 * shared object, and the inline script calls refreshButtonOnClick(null) once the window has
 * loaded.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 2 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"
using Jalbeno.WebCore;

#line default
#line hidden
#line 3 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"
using Jalbeno.WCF.DepartmentScheduleService.Contracts;

#line default
#line hidden
#line 4 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"
using Jalbeno.WCF.DutyRosterService.Contracts;

#line default
#line hidden
#line 5 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"
using Jalbeno.WCF.ContactService.Contracts;

#line default
#line hidden
#line 6 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"
using Jalbeno.WCF.ProductionService.Contracts;

#line default
#line hidden
#line 7 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"
using Jalbeno.WCF.SchedulesService.Contracts;

#line default
#line hidden
#line 8 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"
using Jalbeno.WCF.WebCalendarService.Contracts;

#line default
#line hidden
#line 10 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"
using DevExtreme.AspNet.Mvc;

#line default
#line hidden
#line 11 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 12 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\_ViewImports.cshtml"
using Jalbeno.WebCore;

#line default
#line hidden
#line 6 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
using Jalbeno.WebCore.Properties;

#line default
#line hidden
#line 9 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
using Jalbeno.Framework.Authentication;

#line default
#line hidden
#line 10 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
using Jalbeno.Framework;

#line default
#line hidden
#line 11 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
using Jalbeno.WCF.Common.Contracts;

#line default
#line hidden
#line 12 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
using Jalbeno.WCF.DepartmentScheduleService.Contracts;

#line default
#line hidden
    /// <summary>
    /// Records SHA1 content hashes for the view and its imports file, keyed by their paths.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"e5d50674b7b299f4d042374be51534a40443bccf", @"/Views/PersonalDutyRoster/Index.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ece1d17e5b75ad2f2cc428e28706fd68f25ff4c0", @"/Views/_ViewImports.cshtml")]
    public class Views_PersonalDutyRoster_Index : Microsoft.AspNetCore.Mvc.Razor.RazorPage<string>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page body in the order shown, but the two DefineSection calls only register
        /// delegates, which run when the layout renders those sections.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            // The head section holds only CSS. The wd-mo to wd-su classes shade rows by weekday:
            // white and light grey alternate from Monday to Friday, Saturday is pale red and
            // Sunday is a deeper red. The .Id class hides cells while keeping them in the DOM.
            // None of the markup written by this page uses these classes.
            DefineSection("head", async() => {
                WriteLiteral("\r\n\t<style>\r\n\t\ttable, th, td {\r\n\t\t\t/*padding: 5px;*/\r\n\t\t\tborder-collapse: collapse;\r\n\t\t}\r\n\r\n\t\ttable {\r\n\t\t\tborder: 1px solid black;\r\n\t\t\tborder-spacing: 10px;\r\n\t\t}\r\n\r\n\t\t");
                // The 15px left margin on tables applies only when the viewport is at least 800px
                // wide.
                WriteLiteral(@"@media (min-width: 800px) {
			table {
				margin: 0 0 0 15px;
			}
		}

		.first {
			border-top: 1px solid darkgray;
		}

		th, td {
			padding: 5px;
		}

		a {
			text-decoration: none;
		}

		.wd-mo {
			background-color: rgb(255, 255, 255)
		}

		.wd-tu {
			background-color: rgb(248, 248, 248)
		}

		.wd-we {
			background-color: rgb(255, 255, 255)
		}

		.wd-th {
			background-color: rgb(248, 248, 248)
		}

		.wd-fr {
			background-color: rgb(255, 255, 255)
		}

		.wd-sa {
			background-color: rgb(255, 220, 220)
		}

		.wd-su {
			background-color: rgb(255, 190, 190)
		}

		.Id {
			display: none
		}

		.Description {
			padding: 1px 4px 1px 4px;
			border-radius: 5px 5px 5px;
			border: 0
		}
		/*
		.Note {
			padding: 1px 4px 1px 4px;
			border-radius: 5px 5px 5px;
			border: 0
		}*/
	</style>
");
                return;
            }
            );
            WriteLiteral("\r\n");
            // The script order matters: dateFunctions.js and personalDutyRoster.js load before
            // miscFunctions.js, and all three load before the inline block that uses
            // Jalbeno.PersonalDutyRoster.
            DefineSection("scripts", async() => {
                WriteLiteral("\r\n\t<script");
                // Url.Content resolves the leading ~ against the app's path base, so the script
                // paths stay correct when the site is hosted below the server root.
                BeginWriteAttribute("src", " src=\"", 1146, "\"", 1198, 1);
#line 108 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
// The final false marks the value as non-literal, so the resolved URL is HTML-encoded as it is
// written into the src attribute.
WriteAttributeValue("", 1152, Url.Content("~/js/jalbeno/dateFunctions.js"), 1152, 46, false);

#line default
#line hidden
                EndWriteAttribute();
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\t<script");
                BeginWriteAttribute("src", " src=\"", 1242, "\"", 1299, 1);
#line 109 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
WriteAttributeValue("", 1248, Url.Content("~/js/jalbeno/personalDutyRoster.js"), 1248, 51, false);

#line default
#line hidden
                EndWriteAttribute();
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\t<script");
                BeginWriteAttribute("src", " src=\"", 1343, "\"", 1395, 1);
#line 110 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
WriteAttributeValue("", 1349, Url.Content("~/js/jalbeno/miscFunctions.js"), 1349, 46, false);

#line default
#line hidden
                EndWriteAttribute();
                // The || {} keeps any Jalbeno namespace that earlier scripts have already set up.
                // PersonalDutyRoster must already be defined here, so this inline block has to
                // stay after the personalDutyRoster.js tag.
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\t<script type=\"text/javascript\">\r\n\t\twindow.Jalbeno = window.Jalbeno || {};\r\n\t\tJalbeno.personalDutyRoster = new Jalbeno.PersonalDutyRoster();\r\n\t\tJalbeno.personalDutyRoster.editShiftUrl = \"");
#line 113 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
                                           // Url.Action builds the route URL for the EditShift
                                           // action of PersonalDutyRoster and writes it between
                                           // the double quotes of the JavaScript assignment.
                                           Write(Url.Action("EditShift", "PersonalDutyRoster"));

#line default
#line hidden
                WriteLiteral("\";\r\n\t\tJalbeno.personalDutyRoster.getLoadDutyRosterTableUrl = \"");
#line 114 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
                                                           // Same as above for GetDutyRosterTable. The URL is
                                                           // stored as getLoadDutyRosterTableUrl on the shared
                                                           // object.
                                                           Write(Url.Action("GetDutyRosterTable", "PersonalDutyRoster"));

#line default
#line hidden
                // The window load event fires after all page resources have loaded.
                // refreshButtonOnClick then receives null where a click event would normally be,
                // so that handler has to accept a missing event.
                WriteLiteral("\";\r\n\t\t$(window).on(\"load\",\r\n\t\t\tfunction() {\r\n\t\t\t\tJalbeno.personalDutyRoster.refreshButtonOnClick(null);\r\n\t\t\t}\r\n\t\t);\r\n\t</script>\r\n");
                return;
            }
            );
            WriteLiteral("\r\n<h2 class=\"content-block\">");
#line 123 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
                   // ViewBag.Title is dynamic and comes from outside this view; if it is null,
                   // Write emits nothing and the heading is empty.
                   Write(ViewBag.Title);

#line default
#line hidden
            WriteLiteral("</h2>\r\n\r\n<div class=\"content-block dx-card responsive-paddings\">\r\n\r\n\t");
#line 126 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
// Each toolbar item carries a fixed ID and calls one handler on the shared
// Jalbeno.personalDutyRoster object. That object is created in the scripts section.
Write(Html.DevExtreme().Toolbar().Items(items => {
		items.Add()
			.Widget(w => w.Button()
				.ID("btnPreviousPeriod")
				.Icon("fas fa-chevron-left dx-icon-14px")
				.OnClick("function (e) { Jalbeno.personalDutyRoster.previousPeriodButtonOnClick(e); }"))
			.Location(ToolbarItemLocation.Before);
		// No read-only option is set, so the user can edit the period text that the model
		// supplied.
		items.Add()
			.Widget(w => w.TextBox()
				.ID("txtPeriod")
				.Value(Model))
			.Location(ToolbarItemLocation.Before);
		items.Add()
			.Widget(w => w.Button()
				.ID("btnNextPeriod")
				.Icon("fas fa-chevron-right dx-icon-14px")
				.OnClick("function (e) { Jalbeno.personalDutyRoster.nextPeriodButtonOnClick(e); }"))
			.Location(ToolbarItemLocation.Before);
		items.Add()
			.Widget(w => w.Button()
				.ID("btnRefresh")
				.Icon("fas fa-sync dx-icon-14px")
				.OnClick("function (e) { Jalbeno.personalDutyRoster.refreshButtonOnClick(e); }"))
			.Location(ToolbarItemLocation.Before);
	}));

#line default
#line hidden
            // The dutyRosterTablePosition div is empty when the page arrives. The load panel below
            // locates it through the selector #dutyRosterTablePosition, so the ID and that
            // selector must change together.
            WriteLiteral("\r\n\r\n\t<div id=\"dutyRosterTablePosition\"></div>\r\n</div>\r\n\r\n");
#line 153 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
// The popup starts hidden and can be dragged and resized. CloseOnOutsideClick(false) stops a stray
// click from dismissing it. ShowTitle is on, but no title text is set here.
Write(Html.DevExtreme().Popup()
	.ID("popup-edit-Shift")
	.ElementAttr("class", "popup")
	.ShowTitle(true)
	.Visible(false)
	.DragEnabled(true)
	.CloseOnOutsideClick(false)
	.ResizeEnabled(true)
	.ToolbarItems(toolbar => {
		// Save, Delete and Cancel go in the bottom toolbar at the trailing end. Their captions
		// come from Resources, so they follow the resource culture.
		toolbar.Add()
			.Widget(w => w.Button()
				.Text(Resources.Common_Save)
				.OnClick("function (e) { Jalbeno.personalDutyRoster.popupEditShiftOnOkClick(e); }"))
			.Location(ToolbarItemLocation.After)
			.Toolbar(Toolbar.Bottom);
		toolbar.Add()
			.Widget(w => w.Button()
				.Text(Resources.Common_Delete)
				.OnClick("function (e) { Jalbeno.personalDutyRoster.popupEditShiftOnDeleteClick(e); }"))
			.Location(ToolbarItemLocation.After)
			.Toolbar(Toolbar.Bottom);
		toolbar.Add()
			.Widget(w => w.Button()
				.Text(Resources.Common_Cancel)
				.OnClick("function (e) { Jalbeno.personalDutyRoster.popupEditShiftOnCancelClick(e); }"))
			.Location(ToolbarItemLocation.After)
			.Toolbar(Toolbar.Bottom);
	}));

#line default
#line hidden
            WriteLiteral("\r\n");
#line 180 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
// The tooltip is created with only its ID. No target or content is set here.
Write(Html.DevExtreme().Tooltip().ID("tooltip"));

#line default
#line hidden
            WriteLiteral("\r\n");
#line 181 "C:\Users\devuser\VSW\Jalbeno.DC_3.x_cs\Jalbeno.DC_3.01_WS\Jalbeno.DC_3.01_WS\Views\PersonalDutyRoster\Index.cshtml"
// The load panel starts hidden and lays a 40% black shading over the table container.
// CloseOnOutsideClick(false) means only code can hide it again.
Write(Html.DevExtreme().LoadPanel()
	.ID("loadPanel")
	.ShadingColor("rgba(0,0,0,0.4)")
	.Position(p => p.Of("#dutyRosterTablePosition"))
	.Visible(false)
	.ShowIndicator(true)
	.ShowPane(true)
	.Shading(true)
	.CloseOnOutsideClick(false));

#line default
#line hidden
            WriteLiteral("\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The RazorInject properties are filled in when the page is activated, before ExecuteAsync
        /// runs. Url and Html are used throughout the body, so both must be set by then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<string> Html { get; private set; }
    }
}
#pragma warning restore 1591
