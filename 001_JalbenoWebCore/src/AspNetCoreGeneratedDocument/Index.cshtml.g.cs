#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Security.Claims;
    using global::Microsoft.AspNetCore.Builder;
    using global::Microsoft.AspNetCore.Hosting;
    using global::Microsoft.AspNetCore.Localization;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Abstractions;
    using global::Microsoft.AspNetCore.Mvc.Diagnostics;
    using global::Microsoft.AspNetCore.Mvc.ModelBinding;
    using global::Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
    using global::Microsoft.AspNetCore.Mvc.Razor;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.Routing;
    using global::Microsoft.AspNetCore.Mvc.Localization;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.Extensions.Configuration;
    using global::Microsoft.Extensions.Caching.Memory;
    using global::Microsoft.Extensions.DependencyInjection;
    using global::Microsoft.Extensions.Hosting;
    using global::Microsoft.Extensions.Localization;
    using global::Microsoft.Extensions.Logging;
    using global::Microsoft.Extensions.Options;
    using global::Microsoft.Extensions.Primitives;
    using global::Swashbuckle.AspNetCore.SwaggerUI;
#nullable restore

using Microsoft.AspNetCore.Mvc.Localization;
using DevExtreme.AspNet.Mvc;
using Jalbeno.WebCore.Models.PersonalAbsences;

#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/PersonalPersonStatus/Index.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_PersonalPersonStatus_Index : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<PersonalPersonStatusModel>
    {
        #pragma warning disable 219, 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            Layout = "~/Views/Shared/_Layout.cshtml";
            DefineSection("head", async () => {
            WriteLiteral("\r\n\t<style>\r\n\t\ttable, th, td {\r\n\t\t\t/*padding: 5px;*/\r\n\t\t\tborder-collapse: collapse;\r\n\t\t}\r\n\r\n\t\ttable {\r\n\t\t\tborder: 1px solid black;\r\n\t\t\tborder-spacing: 10px;\r\n\t\t}\r\n\r\n\t\t");
            WriteLiteral(@"@media (min-width: 800px) {
			table {
				margin: 0 0 0 15px;
			}
		}
		");
            WriteLiteral(@"@media screen and (max-width: 380px) {
			.hide-on-mobile {
				display: none;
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
            WriteLiteral("<script src=\"" + Url.Content("~/js/jalbeno/uiFunctions.js") + "\" type=\"text/javascript\"></script>\r\n");
            }
            );
            WriteLiteral("<h2 class=\"content-block\">");
            Write(ViewBag.Title);
            WriteLiteral("</h2>\r\n<div class=\"content-block dx-card responsive-paddings\">\r\n\t");
            Write(Html.DevExtreme().Toolbar().Items(i =>
            {
                i.Add().Widget(w => w.DateBox().ID("datestart").Value(Model.Period.Start)).Location(ToolbarItemLocation.After);
                i.Add().Widget(w => w.DateBox().ID("dateend").Value(Model.Period.End)).Location(ToolbarItemLocation.After);
                i.Add().Widget(w => w.Button().Icon("fas fa-sync dx-icon-14px").OnClick("function (e) {reloadData()}")).Location(ToolbarItemLocation.After);
            }));
            WriteLiteral("\r\n\r\n\t");
            Write(Html.DevExtreme().DataGrid<PersonStatusModel>()
            .ID("personStatusGrid")
            .Toolbar(toolbar =>
            {
                toolbar.Items(items =>
                {
                    items.Add()
                        .Name("addRowButton")
                        .ShowText(ToolbarItemShowTextMode.Always);
                });
            })
            .DataSource(ds => ds.Mvc().Controller("PersonalPersonStatus").LoadAction("GetPersonStatusByPeriod")
                    .LoadParams(new { PeriodValue = new JS("getPeriodValue") })
                    .InsertAction("AddPersonStatus")
                    .DeleteAction("DeletePersonStatus")
                    .UpdateAction("UpdatePersonStatus")
                    .Key("PersonStatusId")
            )
            .RemoteOperations(true)
            .Columns(columns => {
                columns.AddFor(m => m.StartUI).Caption("Von").HidingPriority(4);
                columns.AddFor(m => m.EndUI).Caption("Bis").HidingPriority(3);
                columns.AddFor(m => m.StartDate).Caption("Startdatum").Visible(false);
                columns.AddFor(m => m.StartTime).Caption("Startzeit").Visible(false);
                columns.AddFor(m => m.EndDate).Caption("Enddatum").Visible(false);
                columns.AddFor(m => m.EndTime).Caption("Endzeit").Visible(false);
                columns.AddFor(m => m.StatusName).Caption("Status").HidingPriority(1);
                columns.AddFor(m => m.ShiftTypeName).Caption("Grund").HidingPriority(2);
                columns.AddFor(m => m.ShiftTypeID).Caption("Grund").Visible(false)
                .Lookup(lookup => lookup
                        .DataSource(Model.ShiftTypes)
                        .ValueExpr("ShiftTypeId")
                        .DisplayExpr("Name")
                        );
                columns.AddFor(m => m.Note).Caption("Bemerkung").HidingPriority(0);
                columns.AddFor(n => n.ValidationInfos).Visible(false);
            })
            .Editing(builder =>
            {
                builder
                    .AllowAdding(true)
                    .AllowDeleting(new JS("isEditable"))
                    .AllowUpdating(new JS("isEditable"))
                    .Mode(GridEditMode.Popup)
                    .Form(formBuilder =>
                    {
                        formBuilder.Items(items =>
                        {
                            items.AddSimpleFor(m => m.ShiftTypeID).ColSpan(2);
                            items.AddSimpleFor(m => m.StartDate);
                            items.AddSimpleFor(m => m.StartTime).Editor(w => w.DateBox().Type(DateBoxType.Time).DisplayFormat("shortTime").ShowClearButton(true));
                            items.AddSimpleFor(m => m.EndDate);
                            items.AddSimpleFor(m => m.EndTime).Editor(w => w.DateBox().Type(DateBoxType.Time).DisplayFormat("shortTime").ShowClearButton(true));
                            items.AddSimpleFor(m => m.Note).ColSpan(2);
                        });
                    });
            })
            );
            WriteLiteral(@"
    
	</div>
	<script type=""text/javascript"">

		function getEndDateCookievalue(){
			let endDate = getCookie('PersonStatus_End');
			if (endDate === undefined || endDate === null){
            endDate = Model.Period.Start;
			}
            return endDate;
        }
        var showErrors = true;
        function getStartDateBoxValue() {
           let startDate = $(""#datestart"").dxDateBox(""instance"").option(""value"");

            if (startDate === undefined || startDate === null) {
                if (showErrors) {
                    Jalbeno.UI.notifyLocalizedError(""orchestra-getScheduleParameters-startDateNotSpecified"");
                }
                return null;
            }
			setCookie('PersonStatus_Start', $(""#datestart"").dxDateBox(""instance"").option(""value""), 7);
        return startDate;
        }
        function getEndDateBoxValue() {
            let endDate = $(""#dateend"").dxDateBox(""instance"").option(""value"");

            if (endDate === undefined || endDate === null) {
                if (showErrors) {
                    Jalbeno.UI.notifyLocalizedError(""orchestra-getScheduleParameters-endDateNotSpecified"");
                }
                return null;
            }
			setCookie('PersonStatus_End', $(""#dateend"").dxDateBox(""instance"").option(""value""), 7);
        return endDate;
        }
        function getStartCookie(){
        let startDate = getCookie('PersonStatus_Start');
        if (startDate === undefined || endDate === null) {
            startDate = Model.Period.End;
			}
        return startDate;
            }
        function getPeriodValue() {

            let start = getStartDateBoxValue();
           let end =getEndDateBoxValue();
           return JSON.stringify({  
            start: start,  
            end:end
        });
    }
    function isEditable(e){
			return e.row.data.IsEditable;
        }
    function setCookie(cname, cvalue, exdays) {
        const d = new Date();
        d.setTime(d.getTime() + (exdays * 24 * 60 * 60 * 1000));
        let expires = ""expires="" + d.toUTCString();
        document.cookie = cname + ""="" + cvalue + "";"" + expires + "";path=/"";
    }
        function reloadData() {
			$(""#personStatusGrid"").dxDataGrid(""getDataSource"").reload();			           
		} 
        function getCookieValue(name) {
				var match = document.cookie.match(new RegExp('(^| )' + name + '=([^;]+)'));
				if (match) {
					return match[2];
				}
				else{
           return '01.01.2022';
		}
   }
 



</script>
<div id=""PersonTablePosition""></div>
");
        }
        #pragma warning restore 219, 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<PersonalPersonStatusModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
