#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::DevExtreme.AspNet.Mvc;
#nullable restore
#line 1 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.AspNetCore.Authorization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Razor;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.Extensions.Configuration;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.Extensions.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.Extensions.Options;

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.Extensions.Primitives;

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using System;

#line default
#line hidden
#nullable disable
#nullable restore
#line 16 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 17 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Microsoft.Extensions.Logging;

#line default
#line hidden
#nullable disable
#nullable restore
#line 18 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using Jalbeno.WebCore;

#line default
#line hidden
#nullable disable
#nullable restore
#line 19 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 20 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 21 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
#nullable disable
#nullable restore
#line 22 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 23 "\\\\buildhost.example\\spool\\RosterApplication_Prod_V4\\webcore4\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Productions/Roles.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Productions_Roles : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Jalbeno.WebCore.Models.Productions.ProductionRolesPageModel>
    #nullable disable
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "_ProductionTabs", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning disable 0649
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        #pragma warning restore 0649
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n\r\n");
            this.DefineSection("scripts", async() => {
                WriteLiteral("\r\n\t<script");
                BeginWriteAttribute("src", " src=\"", 285, "\"", 337, 1);
                WriteAttributeValue("", 291, Url.Content("~/js/jalbeno/miscFunctions.js"), 291, 46, false);
                EndWriteAttribute();
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\r\n\t<script type=\"text/javascript\">\r\n\t\twindow.Jalbeno = window.Jalbeno || {};\r\n\t\t\r\n\t\tfunction openRoleGeneralInformation(role) {\r\n\t\t\tvar uri = \"");
#nullable restore
#line 26 "R:\RosterApplications\Produktion\webcore4\Views\Productions\Roles.cshtml"
           Write(Url.Action("GeneralInformation", "Roles"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\";\r\n\t\t\twindow.location.href = Jalbeno.Tools.getCiscoVpnCompatibleUrl(uri + \"?roleId=\" + role.RoleId);\r\n\t\t}\r\n\t</script>\r\n");
            }
            );
            WriteLiteral("\r\n<h2 class=\"content-block\">");
#nullable restore
#line 34 "R:\RosterApplications\Produktion\webcore4\Views\Productions\Roles.cshtml"
Write(ViewBag.Title);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h2>\r\n\r\n<div class=\"content-block dx-card responsive-paddings\">\r\n\r\n\t");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "e4de38fe672ad572e66fd4bf05205e48f11fdc1934be84334a256339aec4f5a46117", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
#nullable restore
#line 37 "R:\RosterApplications\Produktion\webcore4\Views\Productions\Roles.cshtml"
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Model = Model;

#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute("model", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Model, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n\r\n\t");
#nullable restore
#line 41 "R:\RosterApplications\Produktion\webcore4\Views\Productions\Roles.cshtml"
Write(Html.DevExtreme().DataGrid<Jalbeno.WCF.ProductionService.Contracts.DataContracts.Role>()
			.ID("rolesGrid")
			.DataSource(Model.Roles)
			.RemoteOperations(false)
			.AllowColumnReordering(true)
			.RowAlternationEnabled(true)
			.ShowBorders(true)
			.Paging(p => p.PageSize(100))
			.Pager(p => p
				.ShowPageSizeSelector(true)
				.AllowedPageSizes(new [] { 50, 100, 500 })
			)
			.SearchPanel(s => s
				.Visible(true)
				.HighlightCaseSensitive(true)
			)
			.GroupPanel(g => g.Visible(true))
			.Grouping(g => g
				.AutoExpandAll(true)
				.ContextMenuEnabled(true)
			)
			.Columns(columns => {
				columns.Add().Type(GridCommandColumnType.Buttons)
						.Buttons(b => {
							b.Add().Hint("Details anzeigen").Icon("fas fa-edit").OnClick("function(e) {openRoleGeneralInformation(e.row.data);}");
				});
				columns.AddFor(n => n.Pos).DataType(GridColumnDataType.Number).Visible(true).Width(60).Caption("Pos");
				columns.AddFor(n => n.Name).Visible(false).Caption("Bezeichnung");			
				columns.AddFor(n => n.ShortName).Caption("Bezeichnung (Kurz)");
				columns.AddFor(n => n.GroupSize).Caption("Anzahl");
				columns.AddFor(n => n.OwnerGroupName).Visible(false).Caption("Besitzer");
				columns.AddFor(n => n.RoleTypeName).Visible(false).Caption("Aufgabenbereichg");
				columns.AddFor(n => n.RoleTypeCategory).Visible(false);
				columns.AddFor(n => n.RoleTypeCategoryName).Caption("Kategorie").GroupIndex(0).SortIndex(0).SortOrder(SortOrder.Desc);
				columns.AddFor(n => n.RoleTypeCategoryId).Visible(false);
				columns.AddFor(n => n.AutoCast).Visible(false).Caption("Automatisch besetzen");
				columns.AddFor(n => n.IsInactive).Visible(false);
				columns.AddFor(n => n.IsProductionTeam).Visible(false).Caption("Erstellungsteam");
				columns.AddFor(n => n.IsStarRole).Visible(false).Caption("Hauptrolle");
				columns.AddFor(n => n.Note).Visible(false).Caption("Bemerkung");
				columns.AddFor(n => n.Publish).Visible(false).Caption("Veröffentlichen");
				columns.AddFor(n => n.RoleId).Visible(false).Caption("Id");
			})
			.ColumnChooser(c => c
				.Enabled(true)
				.Mode(GridColumnChooserMode.Select)
			)
	);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n</div>\r\n\r\n");
#nullable restore
#line 86 "R:\RosterApplications\Produktion\webcore4\Views\Productions\Roles.cshtml"
Write(Html.DevExtreme().Popup()
	.ID("popup-edit-role")
	.ElementAttr("class", "popup")
	.ShowTitle(true)
	.Visible(false)
	.DragEnabled(true)
	.CloseOnOutsideClick(false)
	.ResizeEnabled(true)
	.ToolbarItems(toolbar => {
		toolbar.Add()
			.Widget(w => w.Button()
				.Text(Jalbeno.WebCore.Properties.Resources.Common_Save)
				.OnClick("function(e) {Jalbeno.personalDutyRoster.popupEditShiftOnOkClick(e);}")
			)
			.Location(ToolbarItemLocation.After)
			.Toolbar(Toolbar.Bottom);
		toolbar.Add()
			.Widget(w => w.Button()
				.Text(Jalbeno.WebCore.Properties.Resources.Common_Delete)
				.OnClick("function(e) {Jalbeno.personalDutyRoster.popupEditShiftOnDeleteClick(e);}"))
			.Location(ToolbarItemLocation.After)
			.Toolbar(Toolbar.Bottom);
		toolbar.Add()
			.Widget(w => w.Button()
				.Text(Jalbeno.WebCore.Properties.Resources.Common_Cancel)
				.OnClick("function(e) {Jalbeno.personalDutyRoster.popupEditShiftOnCancelClick(e);}"))
			.Location(ToolbarItemLocation.After)
			.Toolbar(Toolbar.Bottom);
	}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n\r\n\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<Jalbeno.WebCore.Models.Productions.ProductionRolesPageModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
