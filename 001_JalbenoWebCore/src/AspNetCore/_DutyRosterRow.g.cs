#pragma warning disable 1591

namespace AspNetCore
{
    using System;
    using System.Threading.Tasks;
    using Jalbeno.WebCore;
    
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
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"11315d6f6dff4bed69c9df549d7fc0ca6835376e", @"/Views/PersonalDutyRoster/_DutyRosterRow.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ece1d17e5b75ad2f2cc428e28706fd68f25ff4c0", @"/Views/_ViewImports.cshtml")]
    public class Views_PersonalDutyRoster__DutyRosterRow : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Jalbeno.WebCore.Models.PersonalDutyRoster.PersonalDutyRosterRow>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n<tr ");
            Write(Html.Raw("class='" + (Model.IsFirst ? "first " : "") + "date-" + Model.ShiftEntry.Date.ToString("yyyy-MM-dd") + " wd-" + Model.ShiftEntry.Date.DayOfWeek.ToString().Replace("DayOfWeek.", "").Substring(0, 2).ToLower() + "'"));
            WriteLiteral(">\r\n\r\n");
            #line 31 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
 if (Model.IsFirst)
{
    
            WriteLiteral("\t\t<th");
            BeginWriteAttribute("rowspan", " rowspan=\"", 372, "\"", 401, 1);
#line 33 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
WriteAttributeValue("", 382, Model.DayRowsCount, 382, 19, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" class=\"WD  dx-field-item-label-text\">\r\n\t\t\t<span>");
#line 34 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
          Write(Model.ShiftEntry.Date.ToString("ddd"));

#line default
#line hidden
            WriteLiteral("</span>\r\n\t\t</th>\r\n\t\t<th");
            BeginWriteAttribute("rowspan", " rowspan=\"", 512, "\"", 541, 1);
#line 37 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
WriteAttributeValue("", 522, Model.DayRowsCount, 522, 19, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" class=\"Date  dx-field-item-label-text\">\r\n\t\t\t<span>");
#line 38 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
          Write(Model.ShiftEntry.Date.ToShortDateString());

#line default
#line hidden
            WriteLiteral("</span>\r\n\t\t</th>\r\n");
#line 39 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
}

#line default
#line hidden
            WriteLiteral("\r\n\t<td style=\"display: none;\" class=\"Id\">\r\n\t\t<span>");
#line 41 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
     Write(Model.ShiftEntry.ShiftEntryKey);

#line default
#line hidden
            WriteLiteral("</span>\r\n\t</td>\r\n\r\n\t<td class=\"Times\">\r\n\r\n");
#line 45 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
     if (Model.ShiftEntry.ValidationInfos != null && Model.ShiftEntry.ValidationInfos.Length > 0)
    {

#line default
#line hidden
            WriteLiteral("\t\t\t\t<span class=\"ValidationDot\" style='font-size: 20px; color: red; text-shadow: 0 0 5px red, 0 0 10px red, 0 0 15px red;'>&#8226;</span>\r\n");
#line 47 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
    }
    else
    {

#line default
#line hidden
            WriteLiteral("\t\t\t\t<span class=\"ValidationDot\" style='font-size: 20px; color: limegreen;'>&#8226;</span>\r\n");
#line 50 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
    }

#line default
#line hidden
            WriteLiteral("\r\n\t\t<span class=\"Description\"");
            BeginWriteAttribute("style", " style=\"", 1181, "\"", 1279, 6);
            WriteAttributeValue("", 1189, "background-color:", 1189, 17, true);
#line 51 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
WriteAttributeValue(" ", 1206, Model.ShiftEntry.BackColorHtml, 1207, 31, false);

#line default
#line hidden
            WriteAttributeValue("", 1238, ";", 1238, 1, true);
            WriteAttributeValue(" ", 1239, "color:", 1240, 7, true);
#line 51 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
WriteAttributeValue(" ", 1246, Model.ShiftEntry.ForeColorHtml, 1247, 31, false);

#line default
#line hidden
            WriteAttributeValue("", 1278, ";", 1278, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#line 51 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
                                                                                                            Write(Model.ShiftEntry.DisplayText);

#line default
#line hidden
            WriteLiteral(" </span>\r\n\r\n");
#line 53 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
     if (Model.ShiftEntry.ValidationInfos != null && Model.ShiftEntry.ValidationInfos.Length > 0)
    {

#line default
#line hidden
            WriteLiteral("\t\t\t\t<ul class=\"ValidationInfos\" style=\"display: none\">\r\n");
#line 55 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
                        foreach (var item in Model.ShiftEntry.ValidationInfos)
                        {

#line default
#line hidden
            WriteLiteral("\t\t\t\t\t\t\t<li>");
#line 57 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
                    Write(item.Text);

#line default
#line hidden
            WriteLiteral("</li>\r\n");
#line 58 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
                        }

#line default
#line hidden
            WriteLiteral("\t\t\t\t</ul>\r\n");
#line 60 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
    }

#line default
#line hidden
            WriteLiteral("\t</td>\r\n\r\n\t<td class=\"Note\">\r\n\t\t<span");
            BeginWriteAttribute("style", " style=\"", 1672, "\"", 1777, 5);
            WriteAttributeValue("", 1680, "background-color:", 1680, 17, true);
#line 63 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
WriteAttributeValue(" ", 1697, Model.ShiftEntry.NoteBackColorHtml, 1698, 35, false);

#line default
#line hidden
            WriteAttributeValue("", 1733, ";", 1733, 1, true);
            WriteAttributeValue(" ", 1734, "color:", 1735, 7, true);
#line 63 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
WriteAttributeValue(" ", 1741, Model.ShiftEntry.NoteForeColorHtml, 1742, 35, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">");
#line 63 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
                                                                                                                        Write(Model.ShiftEntry.Note);

#line default
#line hidden
            WriteLiteral("</span>\r\n\t</td>\r\n\r\n\t<td>\r\n");
#line 66 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
     if (Model.ShiftEntry.IsEditable)
    {

#line default
#line hidden
            WriteLiteral("\t\t\t<a class=\"Edit dx-link dx-icon-edit \" href=\"javascript:;\" title=\"Bearbeiten\" aria-label=\"Bearbeiten\"></a>\r\n");
#line 68 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
        if (Model.CanAdd && !Model.ShiftEntry.IsEmpty)
        {

#line default
#line hidden
            WriteLiteral("\t\t\t\t<a class=\"Insert dx-icon-add\" href=\"javascript:;\" title=\"Einfügen\" aria-label=\"Einfügen\"></a>\r\n");
#line 70 "C:\Development\v4\Client\syrorel\Views\PersonalDutyRoster\_DutyRosterRow.cshtml"
        }
    }

#line default
#line hidden
            WriteLiteral("\t</td>\r\n</tr>");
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Jalbeno.WebCore.Models.PersonalDutyRoster.PersonalDutyRosterRow> Html { get; private set; }
    }
}
#pragma warning restore 1591
