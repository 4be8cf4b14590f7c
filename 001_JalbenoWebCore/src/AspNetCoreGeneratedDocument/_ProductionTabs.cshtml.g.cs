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
#line 1 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Authorization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Razor;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Configuration;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Options;

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Primitives;

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using System;

#line default
#line hidden
#nullable disable
#nullable restore
#line 16 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Jalbeno.Framework.Extensions;
#line default
#line hidden
#nullable disable
#nullable restore
#line 17 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Logging;

#line default
#line hidden
#nullable disable
#nullable restore
#line 18 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using Jalbeno.WebCore;

#line default
#line hidden
#nullable disable
#nullable restore
#line 19 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 20 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 21 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
#nullable disable
#nullable restore
#line 22 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 23 "R:\RosterApplications\Produktion\webcore4\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Productions/_ProductionTabs.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Productions__ProductionTabs : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Jalbeno.WebCore.Models.Productions.ProductionPageModel>
    #nullable disable
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 2 "R:\RosterApplications\Produktion\webcore4\Views\Productions\_ProductionTabs.cshtml"
      
		var pagesArray = Jalbeno.WebCore.Models.Productions.ProductionPage.GetProductionPages(Url, Model.Production.ProductionId)
			.Select(p => new { id = p.PageType.GetVal(), text = p.Text, content = p.Url })
			.ToArray();
		var index = Array.FindIndex(pagesArray, p => p.id == Model.PageType.GetVal());
	
#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n<div>\r\n\t");
#nullable restore
#line 9 "R:\RosterApplications\Produktion\webcore4\Views\Productions\_ProductionTabs.cshtml"
Write(Html.DevExtreme()
		.Tabs()
		.ID("productionTabs")
		.DataSource(pagesArray)
		.ScrollByContent(true)
		.ShowNavButtons(true)			
		.SelectedIndex(index)			
		.OnItemClick("function(e) { window.location.href = Jalbeno.Tools.getCiscoVpnCompatibleUrl(e.itemData.content); }")
	);

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n</div>\r\n");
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
        public IHtmlHelper<Jalbeno.WebCore.Models.Productions.ProductionPageModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
