/*
 * Serves role job step data to the web UI by passing each request to a remote service client,
 * created per call with the current user's authentication. The read endpoints ask the role service
 * for one role with a single include flag set, return the chosen collection, and answer 404 when
 * no role comes back. Picture streams the first attachment with an image file name and falls back
 * to a bundled PNG. Insert, update and delete take a key and/or JSON values, pass the service's
 * failure message back as a 400, and update merges the JSON into the stored record before saving.
 */
using System.Linq;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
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
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Infrastructure.Extensions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Newtonsoft.Json;

namespace Jalbeno.WebCore.Controllers
{
    [AuthorizeJalbeno]
    public class RoleJobStepsController : Controller
    {
        private readonly IServiceClientProvider m_serviceClientProvider;
        private readonly IViewRenderService m_viewRenderService;
        /// <summary>
        /// Used only by Picture, to read the default image from the web root.
        /// </summary>
        private readonly IWebHostEnvironment m_webHostEnvironment;

        public RoleJobStepsController(
            IServiceClientProvider serviceClientProvider,
            IViewRenderService viewRenderService,
            IWebHostEnvironment webHostEnvironment)
        {
            m_serviceClientProvider = serviceClientProvider;
            m_viewRenderService = viewRenderService;
            m_webHostEnvironment = webHostEnvironment;
        }

        [HttpGet]
        public object GetBasicCastPersons(DataSourceLoadOptions loadOptions, int roleId)
        {
            IServiceProxyWrapper<IRoleService> roleServiceProxy = m_serviceClientProvider.GetServiceClient<IRoleService>(User.GetAuthentication());
            GetRolesResponse response =
                roleServiceProxy.Return(
                    s => s.GetRoles(new GetRolesRequest { RoleIds = new[] {roleId}, IncludeBasicCast = true}));
            if (response == null || response.Roles.Length == 0) return new NotFoundResult();
            // Each basic cast entry becomes a Person, and DataSourceLoader applies the client's
            // paging, sorting and filtering from loadOptions. Distinct uses Person's own equality,
            // so repeated cast entries collapse only as far as that equality compares them.
            return DataSourceLoader.Load(response.Roles[0].BasicCasts.Select(n => new Person { PersonId = n.PersonId, SearchName = n.PersonKeyName }).Distinct(), loadOptions);
        }

        public ActionResult Picture(int roleJobStepId)
        {
            IServiceProxyWrapper<IRoleJobStepAttachmentService> attachmentService = m_serviceClientProvider.GetServiceClient<IRoleJobStepAttachmentService>(User.GetAuthentication(), true);
            GetRoleJobStepAttachmentsResponse attachmentsResponse = attachmentService.Return(s => s.GetRoleJobStepAttachments(new GetRoleJobStepAttachmentsRequest { RoleJobStepId = roleJobStepId }));
            // Fails in two ways: a failed lookup or an empty attachment list returns 400. A list
            // with no usable image falls through to the default picture instead.
            if (attachmentsResponse.Success)
            {
                if (attachmentsResponse.RoleJobStepAttachments.Length > 0)
                {
                    // Only the first attachment whose original file name counts as an image is
                    // used; any later images are ignored.
                    RoleJobStepAttachment pictureAttachment = attachmentsResponse.RoleJobStepAttachments.FirstOrDefault(p => FileHelper.IsImage(p.OriginalFileName));
                    if (pictureAttachment != null)
                    {
                        GetRoleJobStepAttachmentDataResponse attachmentDataResponse = attachmentService.Return(s => s.GetRoleJobStepAttachmentData(new GetRoleJobStepAttachmentDataRequest { RoleJobStepAttachmentId = pictureAttachment.RoleJobStepAttachmentId }));
                        if (attachmentDataResponse.Success)
                        {
                            var contentTypeProvider = new FileExtensionContentTypeProvider();
                            string contentType;
                            // The content type comes from the file name's extension, so
                            // "photo.jpg" gives image/jpeg. An extension the provider does not
                            // know skips the stream and yields the default picture.
                            if (contentTypeProvider.TryGetContentType(pictureAttachment.OriginalFileName, out contentType))
                            {
                                return new FileStreamResult(attachmentDataResponse.Stream, contentType);
                            }
                        }
                    }
                }
                else
                {
                    return BadRequest("attachmentsResponse has no RoleJobStepAttachments");
                }
            }
            else
            {
                return BadRequest(attachmentsResponse.Message);
            }

            // Reached when no attachment is an image, when fetching the data fails, or when the
            // extension has no known content type.
            var fi = m_webHostEnvironment.WebRootFileProvider.GetFileInfo("images/roleJobStep_256x256.png");
            return new FileStreamResult(fi.CreateReadStream(), "image/png");
        }

        public IActionResult RoleJobStep(int roleJobStepId)
        {
            IServiceProxyWrapper<IRoleJobStepService> roleJobStepService = m_serviceClientProvider.GetServiceClient<IRoleJobStepService>(User.GetAuthentication());
            GetRoleJobStepResponse response = roleJobStepService.Return(s => s.GetRoleJobStep(new GetRoleJobStepRequest { RoleJobStepId = roleJobStepId }));

            // A null response or a response without a RoleJobStep is mapped to 404.
            if (response?.RoleJobStep == null) return new NotFoundResult();
            RoleJobStep roleJobStep = response.RoleJobStep;

            // The page title is the role short name combined with the category name, using " - "
            // as the separator.
            ViewBag.Title = roleJobStep.RoleShortName.Add(roleJobStep.RoleJobStepCategoryName, " - ");

            // A step with a SceneId renders the scene view; one without a SceneId renders the
            // preparation view.
            return roleJobStep.SceneId.HasValue ? View("SceneJob", roleJobStep) : View("PreparationJob", roleJobStep);
        }

        [HttpGet]
        public object GetPreparationRoleJobSteps(int roleId)
        {
            IServiceProxyWrapper<IRoleService> roleService = m_serviceClientProvider.GetServiceClient<IRoleService>(User.GetAuthentication());
            GetRolesResponse response =
                roleService.Return(
                    s => s.GetRoles(new GetRolesRequest { RoleIds = new[] {roleId}, IncludePreparationJobs = true }));
            if (response == null || response.Roles.Length == 0) return new NotFoundResult();
            // The array goes back as is, for MVC to serialize, with no load options applied.
            return response.Roles[0].PreparationJobs;
        }

        [HttpGet]
        public object GetSceneRoleJobSteps(int roleId)
        {
            IServiceProxyWrapper<IRoleService> roleService = m_serviceClientProvider.GetServiceClient<IRoleService>(User.GetAuthentication());
            GetRolesResponse response =
                roleService.Return(
                    s => s.GetRoles(new GetRolesRequest { RoleIds = new[] {roleId}, IncludeSceneJobs = true }));
            if (response == null || response.Roles.Length == 0) return new NotFoundResult();
            return response.Roles[0].SceneJobs;
        }

        [HttpPost]
        public IActionResult InsertRoleJobStep(string values)
        {
            IServiceProxyWrapper<IRoleJobStepService> roleJobStepService = m_serviceClientProvider.GetServiceClient<IRoleJobStepService>(User.GetAuthentication());
            var data = new RoleJobStep();
            // Properties missing from the JSON keep the defaults of a new RoleJobStep.
            JsonConvert.PopulateObject(values, data);

            AddRoleJobStepResponse response = roleJobStepService.Return(s => s.AddRoleJobStep(new AddRoleJobStepRequest { RoleJobStep = data }));
            if (!response.Success)
            {
                return BadRequest(response.Message);
            }

            // Echoes the object as it was filled from the request, not a copy read back from the
            // service.
            return Ok(data);
        }

        [HttpDelete]
        public IActionResult DeleteRoleJobStep(int key)
        {
            // The key argument is the RoleJobStepId of the row to delete.
            IServiceProxyWrapper<IRoleJobStepService> roleJobStepService = m_serviceClientProvider.GetServiceClient<IRoleJobStepService>(User.GetAuthentication());

            DeleteRoleJobStepResponse response = roleJobStepService.Return(s => s.DeleteRoleJobStep(new DeleteRoleJobStepRequest {RoleJobStepId = key}));
            if (!response.Success)
            {
                return BadRequest(response.Message);
            }

            return Ok();
        }

        public IActionResult UpdateRoleJobStep(int key, string values)
        {
            IServiceProxyWrapper<IRoleJobStepService> roleJobStepService = m_serviceClientProvider.GetServiceClient<IRoleJobStepService>(User.GetAuthentication());

            // A key of 0 or an empty values string is rejected before any update is attempted.
            if (key == 0) return BadRequest("roleJobStepId is 0");
            if (string.IsNullOrEmpty(values)) return BadRequest("no Changes");

            {
                // The stored record is loaded first so that the partial JSON only overwrites the
                // properties it contains. Sending one changed property leaves every other stored
                // value as it was.
                GetRoleJobStepResponse roleJobStepResponse = roleJobStepService.Return(s => s.GetRoleJobStep(new GetRoleJobStepRequest { RoleJobStepId = key }));
                RoleJobStep data = roleJobStepResponse?.RoleJobStep;
                if (data == null) return new NotFoundResult();
                JsonConvert.PopulateObject(values, data);
                // Validation runs on the merged object, so stored values and new values are
                // checked together. All errors are joined into one message for the 400 response.
                if (!TryValidateModel(data))
                {
                    return BadRequest(ModelState.GetFullErrorMessage());
                }

                UpdateRoleJobStepResponse response = roleJobStepService.Return(s => s.UpdateRoleJobStep(new UpdateRoleJobStepRequest { RoleJobStep = data }));
                if (!response.Success)
                {
                    return BadRequest(response.Message);
                }

                // Returns the merged object that was sent to the service.
                return Ok(data);
            }
        }
    }
}
