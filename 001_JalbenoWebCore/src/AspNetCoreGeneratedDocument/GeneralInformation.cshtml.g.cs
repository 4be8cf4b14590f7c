#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Newtonsoft.Json.Linq;
    #line 1 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\_ViewImports.cshtml"
    using DevExtreme.AspNet.Mvc;

    #line default
    #line hidden
    #line 2 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\_ViewImports.cshtml"
    using Jalbeno.WebCore.Models;

    #line default
    #line hidden
    #line 3 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\_ViewImports.cshtml"

    #line default
    #line hidden
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Roles/GeneralInformation.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable disable
    internal sealed class Views_Roles_GeneralInformation : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Jalbeno.WebCore.Models.Roles.RoleGeneralInformationPageModel>
    #nullable restore
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "_RoleTabs", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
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
            WriteLiteral("\r\n");
            DefineSection("scripts", async() => {
                WriteLiteral("\r\n\t<script");
                BeginWriteAttribute("src", " src=\"", 283, "\"", 335, 1);
#nullable restore
#line 5 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\Views\Roles\GeneralInformation.cshtml"
WriteAttributeValue("", 289, Url.Content("~/js/jalbeno/miscFunctions.js"), 289, 46, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\t\r\n\t<script type=\"text/javascript\">\r\n\t\tfunction openGeneralInformation(person) {\r\n\t\t\tvar uri = \"");
#nullable restore
#line 9 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\Views\Roles\GeneralInformation.cshtml"
                                 Write(Url.Action("GeneralInformation", "Persons"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\";\r\n\t\t\twindow.location.href = Jalbeno.Tools.getCiscoVpnCompatibleUrl(uri + \"?personId=\" + person.PersonId);\r\n\t\t}\r\n\t</script>\r\n");
            }
            );
            WriteLiteral("\r\n<h2 class=\"content-block\">");
            #nullable restore
#line 14 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\Views\Roles\GeneralInformation.cshtml"
            Write(ViewBag.Title);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h2>\r\n\r\n<div class=\"content-block dx-card responsive-paddings\">\r\n\r\n\t");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "d0219e3a1d1b826314ee0c9ed9c1ebfe840ab1833bf50765dafa8f20244b86286141", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Model = Model;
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
#line 21 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\Views\Roles\GeneralInformation.cshtml"
Write(Html.DevExtreme().Form<Jalbeno.WebCore.Models.Roles.RoleGeneralInformationPageModel>()
	.LabelLocation(FormLabelLocation.Top)
	.Items(items =>
	{
		items.AddGroup().ColCount(2).Caption("Info").Items(groupItems =>
		{
			groupItems.AddSimpleFor(p => p.Role.Name).Editor(e => e.TextBox()
				.Disabled(true)).Visible(false).Label(n => n.Text("Bezeichnung"));

			groupItems.AddSimpleFor(p => p.Role.ShortName).Editor(e => e.TextBox()
				.Disabled(true)).Label(n => n.Text("Bezeichnung (kurz)"));

			groupItems.AddSimpleFor(p => p.Role.GroupSize).Editor(e => e.NumberBox()
				.Disabled(true)).Label(n => n.Text("Anzahl"));

			groupItems.AddSimpleFor(p => p.Role.RoleTypeName).Editor(e => e.TextBox()
				.Disabled(true)).Label(n => n.Text("Aufgabenbereich"));

			groupItems.AddSimpleFor(p => p.Role.OwnerGroupName).Editor(e => e.TextBox()
				.Disabled(true)).Label(n => n.Text("Besitzer"));
		});

		items.AddGroup().Caption("Maskenzeiten").Items(groupItems =>
		{
			groupItems.AddSimple().Template(new TemplateName("role-roleInfo"));
		});

		items.AddGroup().Caption("Standardbesetzung").Items(groupItems =>
		{
			groupItems.AddSimple().Template(new TemplateName("role-basicCast"));
		});
	}).FormData(Model));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n");
#nullable restore
#line 59 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\Views\Roles\GeneralInformation.cshtml"
     using (Html.DevExtreme().NamedTemplate("role-basicCast"))
	{
#line default
#line hidden
#nullable disable
#nullable restore
#line 61 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\Views\Roles\GeneralInformation.cshtml"
Write(Html.DevExtreme().DataGrid<Jalbeno.WCF.ProductionService.Contracts.DataContracts.BasicCast>()
				.ID("basicCastGrid")
				.DataSource(Model.Role.BasicCasts)
				.RemoteOperations(false)
				.AllowColumnReordering(true)
				.RowAlternationEnabled(true)
				.ShowBorders(true)
				.Columns(columns =>
				{
					columns.AddFor(n => n.BasicCastCategoryId).Visible(false);
					columns.AddFor(n => n.UnderstudyPosition).DataType(GridColumnDataType.Number).Visible(false);
					columns.AddFor(n => n.BasicCastCategoryName).Caption("Besetzung/Ersatz");
					columns.AddFor(n => n.GroupPosition).DataType(GridColumnDataType.Number).Caption("Gruppenpos.");
					columns.AddFor(n => n.PersonKeyName).Caption("Besetzung");

					columns.Add().Type(GridCommandColumnType.Buttons).Buttons(b =>
					{
						b.Add().Hint("Öffnen").Icon("fas fa-edit").OnClick("function(e) {openGeneralInformation(e.row.data);}");
					});

					columns.AddFor(n => n.StartDate).DataType(GridColumnDataType.Date).Caption("Ab");
					columns.AddFor(n => n.EndDate).DataType(GridColumnDataType.Date).Caption("Bis");
					columns.AddFor(n => n.IsSecret).Visible(false);
					columns.AddFor(n => n.Note).Caption("Bemerkung");
				}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t");
#nullable restore
#line 83 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\Views\Roles\GeneralInformation.cshtml"
   }

#line default
#line hidden
#nullable disable
#nullable restore
#line 85 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\Views\Roles\GeneralInformation.cshtml"
     using (Html.DevExtreme().NamedTemplate("role-roleInfo"))
	{
#line default
#line hidden
#nullable disable
#nullable restore
#line 87 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\Views\Roles\GeneralInformation.cshtml"
Write(Html.DevExtreme().DataGrid<Jalbeno.WCF.ProductionService.Contracts.DataContracts.RolePositionInfo>()
				.ID("roleInfoGrid")
				.DataSource(Model.Role.PositionInfos)
				.RemoteOperations(false)
				.AllowColumnReordering(true)
				.RowAlternationEnabled(true)
				.ShowBorders(false)
				.Columns(columns =>
				{
					columns.AddFor(n => n.RolePositionInfoId).Visible(false);
					columns.AddFor(n => n.GroupPositionDescription).Caption("Pos.");
					columns.AddFor(n => n.PreparationStartOffsetMinutes).DataType(GridColumnDataType.Number).Caption("Maskenzeit");
					columns.AddFor(n => n.PreparationDurationMinutes).DataType(GridColumnDataType.Number).Caption("Maskendauer");
					columns.AddFor(n => n.CleanUpMinutes).DataType(GridColumnDataType.Number).Visible(false).Caption("Abschminkzeit");
					columns.AddFor(n => n.RoleMakeupArtistId).DataType(GridColumnDataType.Number).Visible(false);
					columns.AddFor(n => n.RoleMakeupArtistDescription).Caption("Maskenplatz");
					columns.AddFor(n => n.Notes);
				}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t");
#nullable restore
#line 105 "F:\Medienabteilung\Intendanz\Studio\Abteilungsleitung\MedienInspection\WebCore_master_new\Web Core_4.245.1.0\Views\Roles\GeneralInformation.cshtml"
   }

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Jalbeno.WebCore.Models.Roles.RoleGeneralInformationPageModel> Html { get; private set; } = default!;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
    }
}
#pragma warning restore 1591
