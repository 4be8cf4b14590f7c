/*
 * An MVC controller serves the person pages of the web app. The index page prefills its search box
 * from a cookie, and SaveSearchPersonsFilter writes that cookie. Each person page first looks up
 * the person through the contact service and returns 404 before any other call if nothing comes
 * back; only then does it query the measurement, attachment or master data services. Owner group
 * names are shared across requests through the memory cache. ProfilePicture streams a stored
 * profile image or falls back to a placeholder file from the web root.
 */
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Caching.Memory;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.Extensions;
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts;
using Jalbeno.WCF.ContactService.Contracts.DataContracts;
using Jalbeno.WCF.ContactService.Contracts.ServiceContracts;
using Jalbeno.WCF.MasterDataService.Contracts;
using Jalbeno.WCF.MasterDataService.Contracts.DataContracts;
using Jalbeno.WCF.MasterDataService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Api.Data;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.Cookies;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Infrastructure.Extensions;
using Jalbeno.WebCore.Models.Persons;
using Jalbeno.WebCore.Properties;
using OwnerGroup = Jalbeno.WebCore.Api.Data.OwnerGroup;

namespace Jalbeno.WebCore.Controllers;

[AuthorizeJalbeno(JalbenoProduct.theaMaskWeb, JalbenoProduct.theaContactWeb)]
public class PersonsController : Controller
{
  private readonly IServiceClientProvider     m_serviceClientProvider;
  private readonly IViewRenderService         m_viewRenderService;
  private readonly IWebHostEnvironment         m_webHostEnvironment;
  private readonly ICookieManager             m_cookieManager;
  /// <summary>
  /// Holds the owner group dictionary under the key "OwnerGroup" for all requests, so Attachments
  /// only calls the master data service when that entry is missing or expired.
  /// </summary>
  private readonly IMemoryCache               m_memoryCache;
  private readonly IMapper m_mapper;

  public PersonsController(IServiceClientProvider serviceClientProvider, IViewRenderService viewRenderService,  IWebHostEnvironment webHostEnvironment,
                           ICookieManager cookieManager, IMemoryCache memoryCache, IMapper mapper)
  {
    this.m_serviceClientProvider = serviceClientProvider;
    this.m_viewRenderService     = viewRenderService;
    this.m_webHostEnvironment    = webHostEnvironment;
    this.m_cookieManager         = cookieManager;
    this.m_memoryCache           = memoryCache;
    this.m_mapper                = mapper;
  }

  // GET
  [NavigationMenuEntry(Icon = "fas fa-address-book")]
  [Display(Name = "PersonsController_Index_Title", ResourceType = typeof(Resources), Order = 12)]
  public IActionResult Index()
  {
    ViewBag.Title = Resources.PersonsController_Index_Title;
    // The search text comes from the cookie that SaveSearchPersonsFilter sets, so the last search
    // the user typed reappears when the page loads again.
    var personFilter = new PersonFilter()
                       {
                         SearchName = m_cookieManager.Get<string>(CookieKeys.PersonFilter_SearchText)
                       };
    return View(personFilter);
  }

  public IActionResult GeneralInformation(int personId)
  {
    var contactClient    = m_serviceClientProvider.GetServiceClient<IContactService>(User.GetAuthentication());
    // Of the person pages, only this lookup asks for contact data; Measures and Attachments
    // request the person without it.
    var searchPersonResponse = contactClient.Return(s => s.SearchContacts(new SearchContactsRequest { PersonId = personId, IncludeContactData = true }));

    // A failed call, a null result array and an empty one all end in 404; otherwise only the first
    // result is used.
    if (!searchPersonResponse.Success || searchPersonResponse.SearchResults == null || searchPersonResponse.SearchResults.Length == 0)
    {
      return new NotFoundResult();
    }

    var model = new PersonGeneralInformationPageModel
    {
      Person    = searchPersonResponse.SearchResults[0],
      PageType  = PersonPageType.GeneralInformation,
      ProfileImagePath = Url.Action("ProfilePicture", "Persons", new { personId })
    };

    ViewBag.Title = searchPersonResponse.SearchResults[0].FirstName.AddWithSpace(searchPersonResponse.SearchResults[0].LastName);
    return View(model);
  }

  public IActionResult Measures(int personId)
  {
    var contactClient    = m_serviceClientProvider.GetServiceClient<IContactService>(User.GetAuthentication());
    var searchPersonResponse = contactClient.Return(s => s.SearchContacts(new SearchContactsRequest { PersonId = personId }));

    if (!searchPersonResponse.Success || searchPersonResponse.SearchResults == null || searchPersonResponse.SearchResults.Length == 0)
    {
      return new NotFoundResult();
    }

    var searchResult    = searchPersonResponse.SearchResults[0];
    var measurementClient    = m_serviceClientProvider.GetServiceClient<IBodyMeasurementService>(User.GetAuthentication());
    // With Latest set, FirstOrDefault returns the single newest measurement or null when the
    // person has none, so the view must cope with a null LatestMeasurement.
    var latestMeasurementResponse = measurementClient.Return(s => s.GetBodyMeasurements(new GetBodyMeasurementsRequest{ PersonId = searchResult.PersonId, Latest = true, IncludeBodyMeasurementData = true }));
    var model = new PersonMeasuresPageModel
    {
      Person    = searchResult,
      PageType  = PersonPageType.Measures,
      LatestMeasurement = latestMeasurementResponse.BodyMeasurements.FirstOrDefault()
    };

    ViewBag.Title = searchResult.FirstName.AddWithSpace(searchResult.LastName);
    return View(model);
  }

  public IActionResult Attachments(int personId)
  {
    var contactClient = m_serviceClientProvider.GetServiceClient<IContactService>(User.GetAuthentication());
    var searchPersonResponse = contactClient.Return(s => s.SearchContacts(new SearchContactsRequest { PersonId = personId }));

    if (!searchPersonResponse.Success || searchPersonResponse.SearchResults == null || searchPersonResponse.SearchResults.Length == 0)
    {
      return new NotFoundResult();
    }

    var searchResult    = searchPersonResponse.SearchResults[0];
    var attachmentClient = m_serviceClientProvider.GetServiceClient<IPersonAttachmentService>(User.GetAuthentication(), true);
    var attachmentsResponse = attachmentClient.Return(s => s.GetPersonAttachments(new GetPersonAttachmentsRequest { PersonId = searchResult.PersonId }));

    var masterDataClient = m_serviceClientProvider.GetServiceClient<IMasterDataService>(User.GetAuthentication());
    // On a cache miss, every owner group is fetched, keyed by Id and cached for ten minutes from
    // now; ToDictionary throws if two groups share an Id.
    if (!m_memoryCache.TryGetValue("OwnerGroup", out Dictionary<int, OwnerGroup> ownerGroupDictionary))
    {
        ownerGroupDictionary = (from o in masterDataClient.Return(s => s.GetOwnerGroups())
                                select new OwnerGroup{ Id = o.Id, Name = o.Name}).ToDictionary(n => n.Id);
        m_memoryCache.Set("OwnerGroup", ownerGroupDictionary, TimeSpan.FromMinutes(10));
    }

    // Each attachment is copied into the page's own info type, adding the resolved owner name and
    // a MIME type derived from the file name.
    var personAttachments = (from n in attachmentsResponse.PersonAttachments
                            select new PersonAttachmentInfo
                                   {
                                     PersonAttachmentId = n.PersonAttachmentId,
                                     PersonId = n.PersonId,
                                     Name = n.Name,
                                     OriginalFileName = n.OriginalFileName,
                                     Note = n.Note,
                                     LastModifiedOn = n.LastModifiedOn,
                                     CreatedOn = n.CreatedOn,
                                     Sort = n.Sort,
                                     OwnerId = n.OwnerId,
                                     OwnerName = ownerGroupDictionary.GetValueOrDefault(n.OwnerId)?.Name ?? $"Group {n.OwnerId} not found",
                                     CategoryId = n.CategoryId,
                                     MimeType = n.OriginalFileName.GetMimeType()
                                   }).ToArray();

    var model = new PersonAttachmentsPageModel
    {
      Person    = searchResult,
      PageType  = PersonPageType.Attachments,
      Attachments = personAttachments
    };

    ViewBag.Title = searchResult.FirstName.AddWithSpace(searchResult.LastName);
    return View(model);
  }

  public ActionResult ProfilePicture(int personId)
  {
    var attachmentClient = m_serviceClientProvider.GetServiceClient<IPersonAttachmentService>(User.GetAuthentication(), true);
    var attachmentsResponse = attachmentClient.Return(s => s.GetPersonAttachments(new GetPersonAttachmentsRequest
                                                                                  {
                                                                                    PersonId = personId,
                                                                                    SpecialPictureUsage = SpecialPictureUsage.ProfilePicture
                                                                                  }));
    // Only attachments marked for profile picture use are requested; among them the first whose
    // file name counts as an image is taken, and any other attachments are ignored.
    if (attachmentsResponse.Success && attachmentsResponse.PersonAttachments.Length != 0)
    {
      var pictureAttachment = attachmentsResponse.PersonAttachments.FirstOrDefault(p => p.OriginalFileName.IsImage());

      if (pictureAttachment != null)
      {
        var attachmentResponse = attachmentClient.Return(s => s.GetPersonAttachmentData(new GetPersonAttachmentDataRequest
                                                                                        {
                                                                                          PersonAttachmentId = pictureAttachment.PersonAttachmentId
                                                                                        }));
        // The content type is looked up from the file extension, e.g. "photo.jpg" gives
        // "image/jpeg"; an unknown extension or a failed data call falls through to the
        // placeholder.
        if (attachmentResponse.Success &&  new FileExtensionContentTypeProvider().TryGetContentType(pictureAttachment.OriginalFileName, out var contentType))
        {
          // FileStreamResult writes the service stream to the response and disposes it afterwards.
          return new FileStreamResult(attachmentResponse.Stream, contentType);
        }
      }
    }

    // Reached whenever the list call fails, no attachment is found, none is an image, or the data
    // call or content type lookup fails, so the page always gets some picture.
    var personImageFileInfo = m_webHostEnvironment.WebRootFileProvider.GetFileInfo("images/person_256x256.png");

    return new FileStreamResult(personImageFileInfo.CreateReadStream(), "image/png");
  }

  [HttpPost]
  public IActionResult SaveSearchPersonsFilter([FromBody] PersonFilter filter)
  {
    // Only the search name is kept; Index reads it back on the next visit.
    m_cookieManager.Set(CookieKeys.PersonFilter_SearchText, filter.SearchName);
    return Ok();
  }
}
