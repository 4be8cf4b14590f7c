#pragma warning disable 1591

namespace AspNetCore
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Jalbeno.WebCore;
    using System.Linq;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    
    #line 1 "C:\Development\v4\Client\syrorel\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization; 
    
    #line 2 "C:\Development\v4\Client\syrorel\Views\_ViewImports.cshtml"
    using Jalbeno.WCF.ContactService.Contracts;
    
    #line 3 "C:\Development\v4\Client\syrorel\Views\_ViewImports.cshtml"
    using Jalbeno.WCF.Common.Contracts;
    
    #line 4 "C:\Development\v4\Client\syrorel\Views\_ViewImports.cshtml"
    using Jalbeno.WCF.ProductionService.Contracts;
    
    #line 5 "C:\Development\v4\Client\syrorel\Views\_ViewImports.cshtml"
    using Jalbeno.WCF.SchedulesService.Contracts;
    
    #line 6 "C:\Development\v4\Client\syrorel\Views\_ViewImports.cshtml"
    using Jalbeno.WCF.WebCalendarService.Contracts;
    
    #line 7 "C:\Development\v4\Client\syrorel\Views\_ViewImports.cshtml"
    using Jalbeno.WCF.DepartmentScheduleService.Contracts;
    
    #line 8 "C:\Development\v4\Client\syrorel\Views\_ViewImports.cshtml"
    using Jalbeno.WCF.DutyRosterService.Contracts;
    
    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"78a5bc236819a83d824ffac1272f545c9d21625c", @"/Views/PersonalDutyRoster/_DutyRosterTable.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ece1d17e5b75ad2f2cc428e28706fd68f25ff4c0", @"/Views/_ViewImports.cshtml")]
    public class Views_PersonalDutyRoster__DutyRosterTable : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Jalbeno.WebCore.Models.PersonalDutyRoster.PersonalDutyRosterModel>
    {
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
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
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "_DutyRosterRow", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
#line 31 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterTable.cshtml"
 if (Model.Shifts.Any ())
{

#line default
#line hidden
            WriteLiteral("\t<table id=\"tblDutyRoster\" class=\"table\">\r\n\t\t<thead>\r\n\t\t\t<tr>\r\n\t\t\t\t<th style=\"display: none;\">Id</th>\r\n\t\t\t\t<th style=\"width: 35px\" class=\"dx-field-item-label-text\">Tag</th>\r\n\t\t\t\t<th style=\"width: 100px\" class=\"dx-field-item-label-text\">Datum</th>\r\n\t\t\t\t<th style=\"width: 150px; min-width: 150px\" class=\"dx-field-item-label-text\">Zeiten</th>\r\n\t\t\t\t<th style=\"width: 150px\" class=\"dx-field-item-label-text\">Bemerkung</th>\r\n\t\t\t\t<th style=\"width: 50px\" class=\"dx-field-item-label-text\"></th>\r\n\t\t\t</tr>\r\n\t\t</thead>\r\n\t\t<tbody>\r\n\r\n");
#line 43 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterTable.cshtml"
             foreach (var date in Model.Period.Days)
            {
                List<Jalbeno.WebCore.Api.Data.ShiftEntry> shifts;
                if (Model.Shifts.TryGetValue(date, out shifts))
	            {
                }
                else
	            {
                    shifts = new List<Jalbeno.WebCore.Api.Data.ShiftEntry>()
                    {
                        new Jalbeno.WebCore.Api.Data.ShiftEntry()
                        {
                            ShiftEntryKey = "Date" + date.ToString("yyyy-MM-dd"),
                            Date = date,
                        }
                    };
	            }

                var first = true;
                var canAdd = shifts.Count(n => n.CastIds == null) < 3;
                #line default
                #line hidden
                foreach (var item in shifts)
                {
                    WriteLiteral("\t\t\t\t\t");
                    __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "78a5bc236819a83d824ffac1272f545c9d21625c5488", async() => {
                    }
                    );
                    __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                    __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                    __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                    __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                    __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Model = new Jalbeno.WebCore.Models.PersonalDutyRoster.PersonalDutyRosterRow(item, first, canAdd, shifts.Count);
                    __tagHelperExecutionContext.AddTagHelperAttribute("model", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Model, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                    await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                    if (!__tagHelperExecutionContext.Output.IsContentModified)
                    {
                        await __tagHelperExecutionContext.SetOutputContentAsync();
                    }
                    Write(__tagHelperExecutionContext.Output);
                    __tagHelperExecutionContext = __tagHelperScopeManager.End();
                    WriteLiteral("\r\n");
#line 75 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterTable.cshtml"
                    first = false;
                }
            }

#line default
#line hidden
            WriteLiteral("\t\t\t\r\n\t\t</tbody>\r\n\t</table>\r\n");
#line 79 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterTable.cshtml"
}
else
{

#line default
#line hidden
            WriteLiteral("\t");
            WriteLiteral("<text>Keine Benuzer zugeordnet, keine Berechtigung oder kein Vertrag!</text>\r\n");
#line 83 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterTable.cshtml"
}

#line default
#line hidden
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Jalbeno.WebCore.Models.PersonalDutyRoster.PersonalDutyRosterModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
