/*
 * Renders the productions search page: a title heading, a toolbar, a results grid with a hidden
 * tile view inside #searchResultContent, and a hidden load panel over that container. The
 * "scripts" section loads the client helper files and builds one Jalbeno.Productions object
 * holding three server URLs, then runs a first search once the window has loaded. Every toolbar,
 * grid and tile handler calls into that one object. The ProductionFilter model only seeds the
 * starting season and search text.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Razor;
    using DevExtreme.AspNet.Mvc;

#line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"7ad8b6f4b36a0f492ed5d001dadfff65013874ba", @"/Views/Productions/Index.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ece1d17e5b75ad2f2cc428e28706fd68f25ff4c0", @"/Views/_ViewImports.cshtml")]
    public class Views_Productions_Index : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Jalbeno.WebCore.Api.Data.ProductionFilter>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output is written in page order, but the section body below is only registered here; the
        /// layout that renders "scripts" decides where its tags land, so the page markup and the
        /// section script can appear far apart.
        /// </summary>
        public async override Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            DefineSection("scripts", async() => {
                WriteLiteral("\r\n\t<script");
                // The numbers are source offsets: the prefix starts at 366, the value at 372 (366
                // plus the six characters of the src prefix) and runs 42 characters, so the suffix
                // sits at 372 + 42 = 414.
                BeginWriteAttribute("src", " src=\"", 366, "\"", 414, 1);
                // Url.Content resolves "~/" against the application's path base, so the script
                // still loads when the site is hosted under a sub-path.
                WriteAttributeValue("", 372, Url.Content("~/js/jalbeno/dataTypes.js"), 372, 42, false);
                EndWriteAttribute();
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\t<script");
                BeginWriteAttribute("src", " src=\"", 458, "\"", 510, 1);
                WriteAttributeValue("", 464, Url.Content("~/js/jalbeno/dateFunctions.js"), 464, 46, false);
                EndWriteAttribute();
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\t<script");
                BeginWriteAttribute("src", " src=\"", 554, "\"", 604, 1);
                WriteAttributeValue("", 560, Url.Content("~/js/jalbeno/productions.js"), 560, 44, false);
                EndWriteAttribute();
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\t<script");
                BeginWriteAttribute("src", " src=\"", 648, "\"", 699, 1);
                WriteAttributeValue("", 654, Url.Content("~/js/jalbeno/urlFunctions.js"), 654, 45, false);
                EndWriteAttribute();
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\t<script");
                BeginWriteAttribute("src", " src=\"", 743, "\"", 795, 1);
                WriteAttributeValue("", 749, Url.Content("~/js/jalbeno/miscFunctions.js"), 749, 46, false);
                EndWriteAttribute();
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\t<script");
                BeginWriteAttribute("src", " src=\"", 839, "\"", 889, 1);
                WriteAttributeValue("", 845, Url.Content("~/js/jalbeno/uiFunctions.js"), 845, 44, false);
                EndWriteAttribute();
                // The existing Jalbeno object is kept if present; the toolbar, grid and tile
                // handlers reach the search object only through Jalbeno.productions, so that name
                // must not change.
                WriteLiteral(" type=\"text/javascript\"></script>\r\n\r\n\t<script type=\"text/javascript\">\r\n\t\twindow.Jalbeno = window.Jalbeno || {};\r\n\t\tvar productions = new Jalbeno.Productions();\r\n\t\tproductions.searchProductionsUrl = \"");
                // Write HTML-encodes the URL, and a null result from Url.Action writes nothing,
                // which leaves an empty string in the script.
                Write(Url.Action("Post", "Productions"));
                WriteLiteral("\";\r\n\t\tproductions.saveSearchProductionsFilterUrl = \"");
                Write(Url.Action("SaveSearchProductionsFilter", "Productions"));
                WriteLiteral("\";\r\n\t\tproductions.productionGeneralInformationUrl = \"");
                Write(Url.Action("GeneralInformation", "Productions"));
                // The first search passes false, while every toolbar control passes true.
                WriteLiteral("\";\r\n\t\tJalbeno.productions = productions;\r\n\t\t$(window).on(\"load\",\r\n\t\t\tfunction () {\r\n\t\t\t\tJalbeno.productions.searchProductions(false);\r\n\t\t\t}\r\n\t\t);\r\n\t</script>\r\n");
            }
            );
            WriteLiteral("\r\n<h2 class=\"content-block\">");
            // ViewBag.Title is dynamic; if nothing sets it, the heading is empty.
            Write(ViewBag.Title);
            WriteLiteral("</h2>\r\n\r\n<div class=\"content-block dx-card responsive-paddings\">\r\n\r\n\t");
            Write(Html.DevExtreme().Toolbar()
		.Items(items =>
		{
			// Only this button starts with the active class, which matches the grid being visible
			// and the tile view hidden on first render.
			items.Add()
				.Widget(w => w.Button()
					.ID("btnTableView")
					.Icon("fas fa-table dx-icon-14px")
					.Hint("Tabellenansicht")
					.ElementAttr("class", "toolbar-button-active")
					.OnClick(@"function(e) {Jalbeno.productions.switchToTableView();}")
		        )
				.Location(ToolbarItemLocation.Before);
			items.Add()
				.Widget(w => w.Button()
					.ID("btnTileView")
					.Icon("fas fa-th dx-icon-14px")
					.Hint("Kachelansicht")
					.OnClick(@"function() {Jalbeno.productions.switchToTileView();}")
				)
				.Location(ToolbarItemLocation.Before);
			// Seasons come from the Seasons Web API "Get" action, keyed by SeasonId and shown by
			// Name. Picking a season or clearing it with the clear button changes the value, so
			// either one runs a new search.
			items.Add()
				.Widget(w => w.SelectBox()
					.ID("cboSeason")
					.Value(Model.SeasonId)
					.Placeholder("Spielzeit...")
					.Width(150)
					.ShowClearButton(true)
					.DataSource(ds => ds.WebApi().Controller("Seasons").LoadAction("Get").Key("SeasonId"))
					.DisplayExpr("Name")
					.ValueExpr("SeasonId")
					.DeferRendering(false)
					.OnValueChanged(@"function() {Jalbeno.productions.searchProductions(true);}")
				)
				.Location(ToolbarItemLocation.Before);
			// Typing alone does not search. A search runs only on Enter or on the embedded search
			// button, and both call the same method.
			items.Add()
				.Widget(w => w.TextBox()
					.ID("txtSearch")
					.Value(Model.SearchText)
					.Placeholder("Suchen...")
					.Width(200)
					.ShowClearButton(true)
					.OnEnterKey("function() { Jalbeno.productions.searchProductions(true); }")
					.Buttons(buttons =>
					{
						buttons.Add()
							.Name("btnSearch")
							.Location(TextEditorButtonLocation.After)
							.Widget(bw => bw.Button()
								.Icon("fas fa-search dx-icon-14px")
								.OnClick("function() {Jalbeno.productions.searchProductions(true);}")
							);
					}))
				.Location(ToolbarItemLocation.Before);
		    }
		)
	);

            WriteLiteral("\r\n\r\n\t<div id=\"searchResultContent\">\r\n\t\t");
            // No data source is set here, so the grid starts empty until rows are supplied from
            // the client. With RemoteOperations(false), paging, sorting, grouping and the search
            // panel work on the rows already loaded.
            Write(Html.DevExtreme().DataGrid<Jalbeno.WebCore.Api.Data.Production>()
				.ID("dgSearchResults")
				.RemoteOperations(false)
				.AllowColumnReordering(true)
				.RowAlternationEnabled(true)
				.ShowBorders(true)
				.LoadPanel(l =>
					l.Enabled(false)
				)
				.Paging(p => p.PageSize(100))
		        .Pager(p => p.ShowPageSizeSelector(false)
			        .AllowedPageSizes(new[] { 50, 100, 500 }))
				.SearchPanel(s => s
					        .Visible(true)
					        .HighlightCaseSensitive(true))
				.GroupPanel(g => g.Visible(true))
		        .Grouping(g => g.AutoExpandAll(false))
				.Columns(columns => {
					// The edit button passes the whole row record, the same Production shape the
					// tile view passes as e.itemData, so openGeneralInformation receives one kind
					// of argument from both views.
					columns.Add().Type(GridCommandColumnType.Buttons).Buttons(b => b.Add().Hint("Details anzeigen").Icon("fas fa-edit").OnClick("function (e) { Jalbeno.productions.openGeneralInformation(e.row.data);}"));
					columns.AddFor(n => n.Title)
						.Caption("Titel");
					columns.AddFor(n => n.Identifier)
						.Width(50)
						.Caption("Jahr/Inszenierung");
					columns.AddFor(n => n.OriginalTitle)
						.Caption("Originaltitel");
					columns.AddFor(n => n.Author)
						.Caption("Komponist/Author");
					// The display format puts the day first, then month, then a four-digit year,
					// with dots between them.
					columns.AddFor(n => n.PremiereDate)
						.Format("dd.MM.yyyy")
						.Caption("Premiere");
					// The id stays in the data but is hidden. Because the column chooser is in
					// Select mode, a user can tick it back on.
					columns.AddFor(n => n.ProductionId)
			            .Visible(false);
				})
				.ColumnChooser(c => c
					.Enabled(true)
					.Mode(GridColumnChooserMode.Select)
					)
				.Visible(true)
	        );

            WriteLiteral("\r\n\t\t");
            // The tile view starts hidden and is shown by the view-switch buttons. Tiles are 137
            // by 100 pixels at base size with 12-pixel gaps and stack vertically.
            Write(Html.DevExtreme().TileView()
				.ID("tvSearchResults")
				.Height("100%")
				.OnItemClick("function(e) {Jalbeno.productions.openGeneralInformation(e.itemData);}")
				.BaseItemHeight(100)
				.BaseItemWidth(137)
				.ItemMargin(12)
				.Direction(Orientation.Vertical)
				.Visible(false)
				.ItemTemplate(item => new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_template_writer) => {
                    // Pushing the template writer routes the literal into the item template
                    // instead of the page. PopWriter must follow, or later output would keep going
                    // into the template.
                    PushWriter(__razor_template_writer);
                    // The <%- %> placeholder is filled on the client for each item, escaping
                    // OriginalTitle, so the server sends it as plain text.
                    WriteLiteral("\r\n\t\t\t                    <div><%- OriginalTitle %></div>\r\n\t\t                     ");
                    PopWriter();
                }
                ))
	        );

            WriteLiteral("\r\n\t</div>\r\n</div>\r\n\r\n");
            // The panel is centred at the top of #searchResultContent and starts hidden. Because
            // it does not close on outside clicks, only script can hide it again.
            Write(Html.DevExtreme().LoadPanel()
			.ID("loadPanel")
			.ShadingColor("rgba(0, 0, 0, 0.4)")
			.Position(p => p.Of("#searchResultContent").At(HorizontalAlignment.Center, VerticalAlignment.Top))
			.Visible(false)
			.ShowIndicator(true)
			.ShowPane(true)
			.Shading(true)
			.CloseOnOutsideClick(false)
        );

            WriteLiteral("\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are filled in by the view activator before ExecuteAsync runs. Url and
        /// Html above depend on that, and the private setters keep page code from replacing them.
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Jalbeno.WebCore.Api.Data.ProductionFilter> Html { get; private set; }
    }
}
#pragma warning restore 1591
