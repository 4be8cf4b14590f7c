#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore;
    using global::Microsoft.AspNetCore.Builder;
    using global::Microsoft.AspNetCore.Hosting;
    using global::Microsoft.AspNetCore.Http;
    using global::Microsoft.AspNetCore.Routing;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::DevExtreme.AspNet.Mvc;
    #nullable restore
#line 1 "C:\Projects\WebCore_V4\WebCore_V4\Views\_ViewImports.cshtml"
using Jalbeno.WebCore;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 2 "C:\Projects\WebCore_V4\WebCore_V4\Views\_ViewImports.cshtml"

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 3 "C:\Projects\WebCore_V4\WebCore_V4\Views\_ViewImports.cshtml"
using Jalbeno.WebCore.Models;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 4 "C:\Projects\WebCore_V4\WebCore_V4\Views\_ViewImports.cshtml"
using Jalbeno.WebCore.Models.Account;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 5 "C:\Projects\WebCore_V4\WebCore_V4\Views\_ViewImports.cshtml"

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 6 "C:\Projects\WebCore_V4\WebCore_V4\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 7 "C:\Projects\WebCore_V4\WebCore_V4\Views\_ViewImports.cshtml"
using Newtonsoft.Json;

#line default
#line hidden
    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/WebCalendar/AddNewPersonalWebCalendarContent.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_WebCalendar_AddNewPersonalWebCalendarContent : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Jalbeno.WebCore.Models.WebCalendar.NewPersonalWebCalendarModel>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 1 "C:\Projects\WebCore_V4\WebCore_V4\Views\WebCalendar\AddNewPersonalWebCalendarContent.cshtml"
  
    var providers = (Jalbeno.WCF.WebCalendarService.Contracts.DataContracts.WebCalendarProfileDataProvider[])ViewBag.Providers;
    string selectedProvider = providers.FirstOrDefault()?.Id;


#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 6 "C:\Projects\WebCore_V4\WebCore_V4\Views\WebCalendar\AddNewPersonalWebCalendarContent.cshtml"
 using (Html.BeginForm(actionName: "AddNewPersonalWebCalendar", controllerName: "WebCalendar"))
{
    using (Html.DevExtreme().ValidationGroup())
    {
        Write(Html.DevExtreme().Form<Jalbeno.WebCore.Models.WebCalendar.NewPersonalWebCalendarModel>()
        .ShowValidationSummary(true)
        .ID("newPersonalWebCalendarForm")
        .Items(items =>
        {
            items.AddSimpleFor(m => m.ProviderId).Editor(w => w.SelectBox()
            .ID("newPersonalWebCalendarForm_cboProviders")
            .Width(300)
            .DataSource(providers)
            .DisplayExpr("Name")
            .ValueExpr("Id")
            .Value(selectedProvider)
            );
            items.AddSimpleFor(m => m.Name).Editor(w => w.TextBox()
            .ID("newPersonalWebCalendarForm_txtName")
            .Width(300)
            );
            items.AddSimpleFor(m => m.Description).Editor(w => w.TextArea()
            .ID("newPersonalWebCalendarForm_txtDescription")
            .Width(300)
            );
        }));
    }
}

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Jalbeno.WebCore.Models.WebCalendar.NewPersonalWebCalendarModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
