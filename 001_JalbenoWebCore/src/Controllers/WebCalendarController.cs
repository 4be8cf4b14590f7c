/*
 * Serves a user's web calendar profiles: it lists them with their subscription links, exports one
 * profile's calendar as an iCalendar file, and creates, edits and deletes personal profiles. Every
 * action first gets an IWebCalendarService client from the injected provider, using the current
 * user's authentication. It then calls Use when no result is needed and Return when one is.
 * Listing merges personal and public profiles into one model list, which Index renders and
 * GetWebCalendarProfiles returns as JSON.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.Framework.Tools;
using Jalbeno.WCF.WebCalendarService.Contracts.DataContracts;
using Jalbeno.WCF.WebCalendarService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Models.WebCalendar;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Controllers
{
 /// <summary>
 /// Each action needs one of these three product licenses, except Export, which opts out through
 /// AllowAnonymous.
 /// </summary>
 [AuthorizeJalbeno(JalbenoProduct.theaDispoWeb, JalbenoProduct.theaOrchesterWeb, JalbenoProduct.theaPersoWeb)]
 public class WebCalendarController : Controller
 {
  private readonly IServiceClientProvider m_serviceClientProvider;
  private readonly IConfiguration m_configuration;

  public WebCalendarController(IServiceClientProvider serviceClientProvider, IConfiguration configuration)
  {
   m_serviceClientProvider = serviceClientProvider;
   m_configuration = configuration;
  }

  /// <summary>
  /// Adds Index to the navigation menu at position 20, with its title taken from the resource file.
  /// </summary>
  [NavigationMenuEntry(Icon = "fas fa-calendar-alt")]
  [Display(Name = nameof(Resources.WebCalendarController_Index_Title), ResourceType = typeof(Resources), Order = 20)]
  public ActionResult Index()
  {
   var model = new WebCalendarIndexModel
   {
    WebCalendarProfiles = GetWebCalendarProfilesData()
   };

   ViewBag.Title = Resources.WebCalendarController_Index_Title;

   return View(model);
  }

  public ActionResult GetWebCalendarProfiles()
  {
   // Returns the same list that Index puts into its model, serialized as JSON.
   return Json( GetWebCalendarProfilesData());
  }

  private List<WebCalendarProfileModel> GetWebCalendarProfilesData()
  {
   var wrapper = m_serviceClientProvider.GetServiceClient<IWebCalendarService>(this.User.GetAuthentication());

   // Both start as empty arrays, so the model builder below always gets non-null arrays even when
   // a service call is skipped.
   var publicWebCalendarProfiles = new WebCalendarProfile[0];
   var personalWebCalendarProfiles = new WebCalendarProfile[0];

   // Public profiles are fetched only with the theaDispoWeb license; without it the public array
   // stays empty, while personal profiles are always fetched.
   if (ProductLicenseManager.HasLicense(this.HttpContext.User, JalbenoProduct.theaDispoWeb))
   {
    wrapper.Use(s => publicWebCalendarProfiles = s.GetPublicWebCalendarProfiles());
   }

   wrapper.Use(s => personalWebCalendarProfiles = s.GetPersonalWebCalendarProfiles());

   return GetWebCalendarProfileModels(personalWebCalendarProfiles, publicWebCalendarProfiles);
  }

  [AllowAnonymous]
  public ActionResult Export(string id, string name = null)
  {
   Guid profileId;
   // An id that is not a GUID gives an empty response, not an error status.
   if (!Guid.TryParse(id, out profileId))
   {
    return new EmptyResult();
   }

   var wrapper = m_serviceClientProvider.GetServiceClient<IWebCalendarService>(this.User.GetAuthentication());

   // Asks the service for the profile's calendar with the Publish method; a null stream also ends
   // in an empty response.
   var stream = wrapper.Return(service => service.GetCalendarFile(profileId, CalendarMethod.Publish));
   if (stream == null)
   {
    return new EmptyResult();
   }

   // With no name given, the download is called "basic.ics"; a given name is passed through
   // GetSafeFileName and gets no ".ics" added, so "team" downloads as "team".
   name = string.IsNullOrEmpty(name) ? "basic.ics" : name.GetSafeFileName();

   return File(stream, "text/calendar; charset=UTF-8", name);
  }

  public ActionResult AddNewPersonalWebCalendarContent()
  {
   var wrapper = m_serviceClientProvider.GetServiceClient<IWebCalendarService>(this.User.GetAuthentication());

   // The partial view reads these providers from ViewBag, not from the model.
   var profileDataProviders = wrapper.Return(s => s.GetPersonalWebCalendarProfileDataProviders());

   var model = new NewPersonalWebCalendarModel();

   ViewBag.Providers = profileDataProviders;

   return PartialView(model);
  }

  [HttpPost]
  public ActionResult AddNewPersonalWebCalendar(NewPersonalWebCalendarModel model)
  {
   var wrapper = m_serviceClientProvider.GetServiceClient<IWebCalendarService>(this.User.GetAuthentication());

   // Only name, description and provider come from the form; Id is left as Guid.Empty and Settings
   // start as a new default object.
   WebCalendarProfile profile = new PersonalAppointmentsWebCalendarProfile
   {
    Name = model.Name,
    Description = model.Description,
    Id = Guid.Empty,
    WebCalendarProfileDataProviderId = model.ProviderId,
    Settings = new PersonalAppointmentsWebCalendarSettings()
   };

   wrapper.Use(s => s.AddPersonalWebCalendarProfile(profile));

   // Success is reported whenever the service call returns; an exception from the call is not
   // caught here, unlike in DeletePersonalWebCalendar.
   return Json(new OperationSuccess<bool>(true));
  }

  [HttpPost]
  public ActionResult EditPersonalAppointmentsWebCalendar(PersonalAppointmentsWebCalendarProfileModel model)
  {
   var wrapper = m_serviceClientProvider.GetServiceClient<IWebCalendarService>(this.User.GetAuthentication());

   var profile = model.ToProfile();
   wrapper.Use(s => s.UpdatePersonalWebCalendarProfile(profile));

   return Json(new OperationSuccess<bool>(true));
  }

  public ActionResult EditPersonalAppointmentsWebCalendarContent(Guid id)
  {
   var wrapper = m_serviceClientProvider.GetServiceClient<IWebCalendarService>(this.User.GetAuthentication());

   // The cast throws InvalidCastException if the service returns any other profile type.
   var profile = (PersonalAppointmentsWebCalendarProfile)wrapper.Return(s => s.GetPersonalWebCalendarProfile(id));
   var model = PersonalAppointmentsWebCalendarProfileModel.FromProfile(profile);

   return PartialView("EditPersonalAppointmentsWebCalendarContent", model);
  }

  [HttpPost]
  public ActionResult DeletePersonalWebCalendar(Guid id)
  {
   var wrapper = m_serviceClientProvider.GetServiceClient<IWebCalendarService>(this.User.GetAuthentication());

   // Any failure is turned into an OperationFail JSON result that carries the exception message,
   // so the caller always gets JSON back.
   try
   {
    wrapper.Use(s => s.DeletePersonalWebCalendarProfile(id));
    return Json(new OperationSuccess<bool>(true));
   }
   catch (Exception ex)
   {
    return Json(new OperationFail<bool, string>(false, ex.Message));
   }
  }

  private List<WebCalendarProfileModel> GetWebCalendarProfileModels(WebCalendarProfile[] personalWebCalendarProfiles, WebCalendarProfile[] publicWebCalendarProfiles)
  {
   // The capacity is the combined count of both arrays, since every profile gives exactly one
   // model.
   var result = new List<WebCalendarProfileModel>(personalWebCalendarProfiles.Length + publicWebCalendarProfiles.Length);
   var linkBuilder = new LinkBuilder(Request, Url);
   // The "WebCalendar" settings are read once and shared by every link built below.
   var settings = m_configuration.GetSection("WebCalendar").Get<WebCalendarSettings>();

   // Personal profiles come first in the result, marked editable and placed in the private
   // section.
   foreach (var profile in personalWebCalendarProfiles)
   {
    var link = linkBuilder.GetWebCalendarLinkData(profile, settings);

    var profileModel = new WebCalendarProfileModel
    {
     Id = profile.Id,
     Name = profile.Name,
     Description = profile.Description,
     AllowEditAndDelete = true,
     SectionId = Resources.WebCalendarController_WebCalendarProfileSection_Private,
     WebcalLink = link.WebcalLink,
     WebcalsLink = link.WebcalsLink,
     ExternalLink = link.ExternalLink,
     InternalLink = link.InternalLink,
    };
    result.Add(profileModel);
   }

   // Public profiles follow, read-only and placed in the public section; their links are built the
   // same way as the personal ones.
   foreach (var profile in publicWebCalendarProfiles)
   {
    var link = linkBuilder.GetWebCalendarLinkData(profile, settings);

    var profileModel = new WebCalendarProfileModel
    {
     Id = profile.Id,
     Name = profile.Name,
     Description = profile.Description,
     AllowEditAndDelete = false,
     SectionId = Resources.WebCalendarController_WebCalendarProfileSection_Public,
     WebcalLink = link.WebcalLink,
     WebcalsLink = link.WebcalsLink,
     ExternalLink = link.ExternalLink,
     InternalLink = link.InternalLink,
    };
    result.Add(profileModel);
   }

   return result;
  }
 }
}
