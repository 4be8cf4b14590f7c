/*
 * Renders a person's attachments page: a heading, a tab partial, a grid of the model's
 * attachments, and a hidden popup that plays or shows one attachment. ExecuteAsync writes
 * everything in document order, but the "scripts" section is only registered here and emitted
 * wherever the layout renders it. The grid's button calls the client function openAttachment with
 * the row's data. That function builds a download URL, picks a media element by MimeTypeCategory
 * and shows it in the popup. The popup's close button calls closeMediaPopUp, so both script
 * functions must be global and the element ids must match across all three parts.
 */
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Razor;
    using DevExtreme.AspNet.Mvc;
    using Jalbeno.Framework.Authentication;
    using Jalbeno.WCF.Common.Contracts;
    using Jalbeno.WCF.DepartmentScheduleService.Contracts;
    using Jalbeno.WCF.DutyRosterService.Contracts;
    using Jalbeno.WCF.ProductionService.Contracts;
    using Jalbeno.WCF.SchedulesService.Contracts;
    using Jalbeno.WCF.WebCalendarService.Contracts;
    using Jalbeno.WebCore;
    using Jalbeno.WebCore.Models.Persons;
    using Dx = DevExtreme.AspNet.Mvc.Factories;
#line default

    /// <summary>
    /// Pairs each source view path with a SHA1 checksum of its content.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"37e7cac2f0d3e4280a7fe92943c27d6dca29272d", @"/Views/Persons/Attachments.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ece1d17e5b75ad2f2cc428e28706fd68f25ff4c0", @"/Views/_ViewImports.cshtml")]
    public class Views_Persons_Attachments : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Jalbeno.WebCore.Models.Persons.PersonAttachmentsPageModel>
    {
        #line hidden
        #pragma warning disable 0169
        /// <summary>
        /// Holds the context of the tag helper currently being rendered; Begin sets it and End
        /// restores the enclosing one.
        /// </summary>
        private TagHelperExecutionContext __tagHelperExecutionContext;
        #pragma warning restore 0169
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created on first use and bound to the page's writing-scope methods, so a tag helper's
        /// body renders into its own buffer rather than straight to the output.
        /// </summary>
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
        /// <summary>
        /// A fresh instance is created on every render by CreateTagHelper, then configured before
        /// running.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Output order here is the page order, except the section callback, which runs only when
        /// the layout asks for "scripts".
        /// </summary>
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");


            WriteLiteral("\r\n");
 DefineSection("scripts", async() => {
                WriteLiteral("\r\n\t<script");
                // The numeric arguments are source offsets for the prefix and suffix, and the
                // final 1 says one value part follows.
                BeginWriteAttribute("src", " src=\"", 230, "\"", 282, 1);
#line 9 "/Views/Persons/Attachments.cshtml"
// Url.Content resolves the "~" against the app's base path, so the script still loads when the
// site is hosted under a sub-path.
WriteAttributeValue("", 236, Url.Content("~/js/jalbeno/miscFunctions.js"), 236, 46, false);

#line default
#line hidden
                EndWriteAttribute();
                // openAttachment returns silently when MimeTypeCategory is null, so such rows open
                // nothing and show no alert.
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\r\n\t<script type=\"text/javascript\">\r\n\t\tfunction openAttachment(attachment) {\r\n\r\n\t\t\tvar mimeTypeCategory = attachment.MimeTypeCategory;\r\n\t\t\tif (mimeTypeCategory == null) {\r\n\t\t\t\treturn;\r\n\t\t\t}\r\n\r\n\t\t\tvar uri = \"");
#line 20 "/Views/Persons/Attachments.cshtml"
                 // The server-side route for the Get action is baked into the script, and the
                 // client then appends "?Id=" plus the row's PersonAttachmentId before passing the
                 // URL to the Jalbeno.Tools helper.
                 Write(Url.Action("Get", "PersonAttachmentsData"));

#line default
#line hidden
                // Only "video", "image" and "audio" yield content; any other category triggers the
                // alert. Video is always declared as video/mp4. The popup's content template is
                // replaced on each call, so it shows only the latest attachment.
                WriteLiteral("\";\r\n\t\t\turi = Jalbeno.Tools.getCiscoVpnCompatibleUrl(uri + \"?Id=\" + attachment.PersonAttachmentId);\r\n\t\t\t\r\n\r\n\t\t\t//https://developer.mozilla.org/en-US/docs/Web/HTML/Element/video\r\n\r\n\t\t\tvar popUpContent = null;\r\n\t\t\tswitch (mimeTypeCategory) {\r\n\t\t\t\tcase \"video\":\r\n\t\t\t\t\tpopUpContent = \"<p><video width=\\\"300\\\" id=\\\"videoPlayer\\\" class=\\\"video-js\\\" preload=\\\"auto\\\" controls><source src=\\\"\" + uri + \"\\\" type=\\\"video/mp4\\\">Ihr Browser unterstützt das HTML5 video element nicht.</video></p>\";\r\n\t\t\t\t\tbreak;\r\n\t\t\t\tcase \"image\":\r\n\t\t\t\t\tpopUpContent = \"<img style=\'height: 100%; width: 100%; object-fit: contain\' src=\\\"\" + uri + \"\\\"/>\";\r\n\t\t\t\t\tbreak;\r\n\t\t\t\tcase \"audio\":\r\n\t\t\t\t\tpopUpContent = \"<audio id=\\\"audioPlayer\\\" controls><source src=\\\"\" + uri + \"\\\">Ihr Browser unterstützt das HTML5 audio element nicht.</audio>\";\r\n\t\t\t\t\tbreak;\r\n\t\t\t}\r\n\r\n\t\t\tif (!popUpContent) {\r\n\t\t\t\talert(\"Kein unterstütztes Dateiformat.\");\r\n\t\t\t\treturn;\r\n\t\t\t}\r\n\r\n\t\t\tvar popup = $(\"#popup-show-attachment\").dxPopup(\"instance\");\r\n\t\t\t//popup.option(\"contentTemplate\", co");
                // closeMediaPopUp pauses each player and resets currentTime to 0 before hiding, so
                // media stops and restarts from the start next time. The lookups use the fixed ids
                // videoPlayer and audioPlayer, and a missing element is skipped.
                WriteLiteral("ntent => { content.append(); });\r\n\t\t\t//popup.option(\"contentTemplate\", content => { content.append(\"<embed src=\\\"\" + uri + \"\\\" autostart=\\\"false\\\" height=\\\"600\\\" width=\\\"800\\\" /></embed>\"); });\r\n\t\t\t//popup.option(\"contentTemplate\", content => { content.append(\"<video src=\\\"\" + uri + \"\\\"/></video>\"); });\r\n\t\t\tpopup.option(\"contentTemplate\", content => { content.append(popUpContent); });\r\n\t\t\tpopup.show();\r\n\t\t}\r\n\r\n\t\tfunction closeMediaPopUp() {\r\n\t\t\tvar video = document.getElementById(\"videoPlayer\");\r\n\t\t\tif (video) {\r\n\t\t\t\tvideo.pause();\r\n\t\t\t\tvideo.currentTime = 0;\r\n\t\t\t}\r\n\t\t\tvar audio = document.getElementById(\"audioPlayer\");\r\n\t\t\tif (audio) {\r\n\t\t\t\taudio.pause();\r\n\t\t\t\taudio.currentTime = 0;\r\n\t\t\t}\r\n\t\t\tvar popup = $(\"#popup-show-attachment\").dxPopup(\"instance\");\r\n\t\t\tpopup.hide();\r\n\t\t}\r\n\t</script>\r\n");
            }
            );
            WriteLiteral("\r\n\r\n<h2 class=\"content-block\">");
#line 64 "/Views/Persons/Attachments.cshtml"
             // Write HTML-encodes the title; a null ViewBag.Title writes nothing.
             Write(ViewBag.Title);

#line default
#line hidden
            WriteLiteral("</h2>\r\n\r\n<div class=\"content-block dx-card responsive-paddings\">\r\n\r\n\t");
            // Opens a scope for the self-closing partial tag; the empty lambda is its body, as the
            // tag has no child content.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "37e7cac2f0d3e4280a7fe92943c27d6dca29272d7677", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            // The partial's name comes from the shared static attribute, which holds
            // "_PersonTabs".
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            // Passing Model gives the tab partial the same page model instance as this view.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Model = Model;
            __tagHelperExecutionContext.AddTagHelperAttribute("model", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Model, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When the tag helper left its content untouched, the body is run to fill it, which
            // here yields nothing.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Ends the scope and restores the previous execution context.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n\r\n\t");
#line 70 "/Views/Persons/Attachments.cshtml"
// RemoteOperations(false) makes paging, searching and grouping run in the browser over the data
// embedded from Model.Attachments. The initial page size of 10 is also the first allowed size.
Write(Html.DevExtreme().DataGrid()
				.ID("dgAttachments")
				.DataSource(Model.Attachments)
				.RemoteOperations(false)
				.AllowColumnReordering(true)
				.RowAlternationEnabled(true)
				.ShowBorders(true)
				.Paging(p => {
					p.PageSize(10);
				})
				.Pager(p => {
					p.ShowPageSizeSelector(true);
					p.AllowedPageSizes(new int[] { 10, 25, 50, 100 });
				})
				.SearchPanel(s => {
					s.Visible(true);
					s.HighlightCaseSensitive(true);
				})
				.GroupPanel(g => g.Visible(true))
				.Grouping(g => g.AutoExpandAll(false))
				.Columns(columns => {
					// The button's handler passes e.row.data, the serialized PersonAttachmentInfo,
					// to openAttachment, which reads its MimeTypeCategory and PersonAttachmentId.
					columns.Add()
						.Type(GridCommandColumnType.Buttons)
						.Buttons(b => b
							.Add()
							.Hint("Anhang anzeigen")
							.Icon("fas fa-edit")
							.OnClick(@"function (e) { openAttachment(e.row.data); }")
						);
					// nameof keeps each data field tied to the PersonAttachmentInfo property, so
					// renaming a property renames the column binding too.
					columns.Add()
						.DataField(nameof(PersonAttachmentInfo.MimeTypeCategory))
						.Caption("Art");
					columns.Add()
						.DataField(nameof(PersonAttachmentInfo.Name))
						.Caption("Name");
					columns.Add()
						.DataField(nameof(PersonAttachmentInfo.CreatedOn))
						.Caption("Erstellt am");
					columns.Add()
						.DataField(nameof(PersonAttachmentInfo.OwnerName))
						.Caption("Besitzer");
					columns.Add()
						.DataField(nameof(PersonAttachmentInfo.Note))
						.Caption("Bemerkung");
				})
				.ColumnChooser(c => c
					.Enabled(true)
					.Mode(GridColumnChooserMode.Select)
				)
			);

#line default
#line hidden
            WriteLiteral("\r\n</div>\r\n\r\n");
#line 118 "/Views/Persons/Attachments.cshtml"
// The popup starts hidden and ignores outside clicks; openAttachment shows it, and the toolbar
// button is the close path provided, which also stops media.
Write(Html.DevExtreme().Popup()
	.ID("popup-show-attachment")
	.ElementAttr("class", "popup")
	.ShowTitle(true)
	.Visible(false)
	.DragEnabled(true)
	.CloseOnOutsideClick(false)
	.ResizeEnabled(true)
	.ToolbarItems(toolbar => {
		// OnClick names closeMediaPopUp as a string, so it binds only if the scripts section
		// defined that function on the page.
		toolbar.Add()
			.Widget(w => {
				return w.Button()
					.Text("Schließen")
					.OnClick("closeMediaPopUp");
			})
			.Location(ToolbarItemLocation.After)
			.Toolbar(Toolbar.Bottom);
	})
);

#line default
#line hidden
            WriteLiteral("\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// These injected properties are assigned by the view activation before ExecuteAsync runs;
        /// the setters are private, so view code cannot replace them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Jalbeno.WebCore.Models.Persons.PersonAttachmentsPageModel> Html { get; private set; }
        /// <summary>
        /// Runs every tag helper attached to an execution context, in order, before its output is
        /// written.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Static and read-only, so all renders share one attribute instance whose value names the
        /// partial to load.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "_PersonTabs", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
    }
}
#pragma warning restore 1591
