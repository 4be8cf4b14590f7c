/*
 * Serves the production pages of the web app and the AJAX endpoints behind them, with every data
 * read going through service proxies that carry the current user's authentication. Index rebuilds
 * the search filter from cookies that SaveSearchProductionsFilter writes, so the two share cookie
 * keys. GeneralInformation, Roles and Activities each load one production by id, answer 404 when
 * none comes back, and otherwise fill a page model and a title. ProductionPicture streams the
 * first image attachment of a production or falls back to a placeholder gif, GetProductionsContent
 * returns a rendered partial view as HTML, and GetScenes resolves a role to its production and
 * hands that production's scenes to DevExtreme's loader.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts;
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using Jalbeno.WCF.ProductionService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Api.Data;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.Cookies;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Infrastructure.Extensions;
using Jalbeno.WebCore.Models.Productions;
using Jalbeno.WebCore.Properties;
using Production = Jalbeno.WCF.ProductionService.Contracts.DataContracts.Production;

namespace Jalbeno.WebCore.Controllers
{
    /// <summary>
    /// The attribute sits on the class, so it applies to every action below.
    /// </summary>
    [AuthorizeJalbeno(JalbenoProduct.theaMaskWeb)]
    public class ProductionsController : Controller
    {
        /// <summary>
        /// Dependencies come in through the constructor and are never reassigned.
        /// </summary>
        readonly IServiceClientProvider m_serviceClientProvider;
        readonly IViewRenderService m_viewRenderService;
        readonly IWebHostEnvironment m_webHostEnvironment;
        readonly ICookieManager m_cookieManager;

        public ProductionsController(
            IServiceClientProvider serviceClientProvider, 
            IViewRenderService viewRenderService,
            IWebHostEnvironment webHostEnvironment,
            ICookieManager cookieManager)
        {
            this.m_serviceClientProvider = serviceClientProvider;
            this.m_viewRenderService = viewRenderService;
            this.m_webHostEnvironment = webHostEnvironment;
            this.m_cookieManager = cookieManager;
        }

        [NavigationMenuEntry(Icon = "fas fa-theater-masks")]
        [Display(Name = "ProductionsController_Index_Title", ResourceType = typeof(Resources), Order = 15)]
        public IActionResult Index()
        {
            ViewBag.Title = Resources.ProductionsController_Index_Title;

            // The cookie keys match those written in SaveSearchProductionsFilter, so the page
            // opens with the last saved search text and season.
            ProductionFilter filter = new ProductionFilter()
            {
                SearchText = this.m_cookieManager.Get<string>("ProductionFilter_SearchText"),
                SeasonId = this.m_cookieManager.Get<int?>("ProductionFilter_SeasonId")
            };

            return this.View(filter);
        }

        public IActionResult GeneralInformation(int productionId)
        {
            // A new proxy is obtained per request from the current user's authentication.
            IServiceProxyWrapper<IProductionService> serviceProxy = this.m_serviceClientProvider.GetServiceClient<IProductionService>(this.User.GetAuthentication(), false);

            // Only one id is asked for; a null Productions array or an empty one both reach the
            // null check below through the ?. and FirstOrDefault.
            GetProductionsResponse response = serviceProxy.Return(s => s.GetProductions(new GetProductionsRequest()
            {
                ProductionIds = new[] { productionId }
            }));

            Production? production = response.Productions?.FirstOrDefault();
            if (production == null)
            {
                return new NotFoundResult();
            }

            // ImagePath points back at the ProductionPicture action of this controller, so the
            // image is loaded in a separate request.
            ProductionGeneralInformationPageModel model = new ProductionGeneralInformationPageModel()
            {
                Production = production,
                PageType = ProductionPageType.GeneralInformation,
                ImagePath = this.Url.Action(nameof(ProductionPicture), "Productions", new { productionId })
            };

            // The page title combines the production title with its identifier through
            // AddWithBrackets.
            this.ViewBag.Title = production.Title.AddWithBrackets(production.Identifier);

            return this.View(model);
        }

        public IActionResult Roles(int productionId)
        {
            IServiceProxyWrapper<IProductionService> serviceProxy = this.m_serviceClientProvider.GetServiceClient<IProductionService>(this.User.GetAuthentication(), false);

            // IncludeRoles is set only here, so production.Roles is requested only for this page.
            GetProductionsResponse response = serviceProxy.Return(s => s.GetProductions(new GetProductionsRequest()
            {
                ProductionIds = new[] { productionId },
                IncludeRoles = true
            }));

            Production? production = response.Productions?.FirstOrDefault();
            if(production == null)
            {
                return new NotFoundResult();
            }

            ProductionRolesPageModel model = new ProductionRolesPageModel()
            {
                Roles = production.Roles,
                Production = production,
                PageType = ProductionPageType.Roles
            };

            this.ViewBag.Title = production.Title.AddWithBrackets(production.Identifier);

            return this.View(model);
        }

        /// <summary>
        /// Uses the same lookup as GeneralInformation, without roles or time flow.
        /// </summary>
        public IActionResult Activities(int productionId)
        {
            IServiceProxyWrapper<IProductionService> serviceProxy = this.m_serviceClientProvider.GetServiceClient<IProductionService>(this.User.GetAuthentication(), false);

            GetProductionsResponse response = serviceProxy.Return(s => s.GetProductions(new GetProductionsRequest()
            {
                ProductionIds = new[] { productionId }
            }));

            Production? production = response.Productions?.FirstOrDefault();
            if (production == null)
            {
                return new NotFoundResult();
            }

            ProductionActivitiesPageModel model = new ProductionActivitiesPageModel()
            {
                Activities = null,
                Production = production,
                PageType = ProductionPageType.Activities
            };

            this.ViewBag.Title = production.Title.AddWithBrackets(production.Identifier);

            return this.View(model);
        }

        public ActionResult ProductionPicture(int productionId)
        {
            // Unlike the other proxies here, this one is requested with true as its second
            // argument.
            IServiceProxyWrapper<IProductionAttachmentService> serviceProxy = this.m_serviceClientProvider.GetServiceClient<IProductionAttachmentService>(this.User.GetAuthentication(), true);

            GetProductionAttachmentsResponse productionAttachmentsResponse = serviceProxy.Return(s => s.GetProductionAttachments(new GetProductionAttachmentsRequest()
            {
                ProductionId = productionId
            }));

            // Both a failed call and a success with no attachments skip straight to the
            // placeholder image.
            if(productionAttachmentsResponse.Success && productionAttachmentsResponse.ProductionAttachments.Length > 0 )
            {
                // The first attachment in the service's order whose original file name FileHelper
                // counts as an image wins; other files are ignored.
                ProductionAttachment? pictureAttachment = productionAttachmentsResponse.ProductionAttachments.FirstOrDefault(p => FileHelper.IsImage(p.OriginalFileName));
                if(pictureAttachment != null)
                {
                    GetProductionAttachmentDataResponse productionAttachmentDataResponse = serviceProxy.Return(s => s.GetProductionAttachmentData(new GetProductionAttachmentDataRequest()
                    {
                        ProductionAttachmentId = pictureAttachment.ProductionAttachmentId
                    }));

                    // The content type comes from the file extension, for example a name ending in
                    // .png maps to image/png; an unknown extension or a failed data call also
                    // falls through to the placeholder.
                    if(productionAttachmentDataResponse.Success && new FileExtensionContentTypeProvider().TryGetContentType(pictureAttachment.OriginalFileName, out string? mimeType))
                    {
                         // The stream from the service response is handed to the result, which
                         // writes it to the response body.
                         return new FileStreamResult(productionAttachmentDataResponse.Stream, mimeType);
                    }
                }
            }

            // Every path that found no usable image ends here, reading the gif from the web root.
            Microsoft.Extensions.FileProviders.IFileInfo fileInfo = this.m_webHostEnvironment.WebRootFileProvider.GetFileInfo("images/no_picture_300x200.gif");
            return new FileStreamResult(fileInfo.CreateReadStream(), "image/gif");
        }

        [HttpPost]
        public async Task<ActionResult> GetProductionsContent(int seasonId, int? viewType)
        {
            IServiceProxyWrapper<IProductionService> serviceProxy = this.m_serviceClientProvider.GetServiceClient<IProductionService>(this.User.GetAuthentication(), false);

            // Only the productions of the posted season are rendered.
            GetProductionsResponse response = serviceProxy.Return(s => s.GetProductions(new GetProductionsRequest() { SeasonId = seasonId }));

            // A viewType of 2 selects the tile partial; any other value, including null, selects
            // the list partial.
            string viewName = viewType == 2 ? "_ProductionsTileView" : "_ProductionsListView";
            // The markup is wrapped in an object with an Html property so the client receives it
            // as JSON and can insert it itself.
            return this.Ok(new
            {
                Html = await this.m_viewRenderService.RenderToStringAsync(this, viewName, response.Productions)
            });
        }

        [HttpPost]
        public IActionResult SaveSearchProductionsFilter([FromBody] ProductionFilter filter)
        {
            // The search text is stored with null as the third argument, the season id with 30.
            m_cookieManager.Set<string>("ProductionFilter_SearchText", filter.SearchText, null);
            m_cookieManager.Set<int?>("ProductionFilter_SeasonId", filter.SeasonId, 30);
            return this.Ok();
        }

        [HttpGet]
        public object GetScenes(DataSourceLoadOptions loadOptions, int roleId)
        {
            //get production id
            IServiceProxyWrapper<IRoleService> roleServiceProxy = this.m_serviceClientProvider.GetServiceClient<IRoleService>(this.User.GetAuthentication(), false);
            // The role is loaded only to learn which production it belongs to.
            GetRolesResponse roleResponse = roleServiceProxy.Return(s => s.GetRoles(new GetRolesRequest()
            {
                RoleIds = new[] { roleId },
                IncludeBasicCast = true
            }));

            // A null response or an empty Roles array returns 404; the method returns object, so a
            // result type and the loader output can both come back.
            if (roleResponse == null || roleResponse.Roles.Length == 0)
                return new NotFoundResult();


            //load production with time flow
            IServiceProxyWrapper<IProductionService> productionServiceProxy = this.m_serviceClientProvider.GetServiceClient<IProductionService>(this.User.GetAuthentication(), false);

            // IncludeTimeFlow is set so that ProductionTimeFlow is filled for the scene flattening
            // below.
            GetProductionsResponse productionResponse = productionServiceProxy.Return(s => s.GetProductions(new GetProductionsRequest()
            {
                ProductionIds = new[] { roleResponse.Roles[0].ProductionId },
                IncludeTimeFlow = true
            }));

            // Same null or empty handling as the page actions: no production means 404.
            Production? production = productionResponse.Productions?.FirstOrDefault();
            if (production == null)
            {
                return new NotFoundResult();
            }


            // scene parts              
            Scene[] scenes = production.ProductionTimeFlow.SelectMany(n => n.Scenes).ToArray();
            // SelectMany joins the scenes of each time flow entry in order, so entries with 3 and
            // 2 scenes give one array of 5; DataSourceLoader.Load then applies the grid's load
            // options, such as filtering, sorting and paging, to that array in memory.
            return DataSourceLoader.Load(scenes, loadOptions);
        }
    }
}
