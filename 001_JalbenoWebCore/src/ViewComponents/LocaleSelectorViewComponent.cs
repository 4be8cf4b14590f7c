/*
 * Builds the language switcher model. It holds one entry per supported culture with its native
 * name, a flag image URL and a link to the current page under that culture, and marks the entry
 * that matches the current UI culture. Each link is generated from the current route values plus
 * the query string values, with only lang replaced.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Routing;
using Jalbeno.WebCore.Infrastructure.Globalization;
using Jalbeno.WebCore.Models;
using System.Threading;

namespace Jalbeno.WebCore.ViewComponents
{
  public class LocaleSelectorViewComponent : ViewComponent
  {
    private readonly IUrlHelperFactory m_urlHelperFactory;

    public LocaleSelectorViewComponent(IUrlHelperFactory urlHelperFactory)
    {
      this.m_urlHelperFactory = urlHelperFactory;
    }

    public IViewComponentResult Invoke()
    {
      var currentCultureName = Thread.CurrentThread.CurrentUICulture.Name;
      var routeValues = new RouteValueDictionary(this.ViewContext.RouteData.Values);
      foreach (var item in this.ViewContext.HttpContext.Request.Query)
      {
        // A query key that matches an existing route value such as "id" keeps the route value.
        routeValues.TryAdd(item.Key, item.Value);
      }

      var urlHelper = this.m_urlHelperFactory.GetUrlHelper(this.ViewContext);

      var model = new LocaleSelectorViewModel();
      foreach (var culture in Locale.SupportedCultures)
      {
        // One dictionary is reused across iterations; overwriting lang is enough because nothing
        // else in it changes, and RouteUrl reads it at that moment, so each URL carries its own
        // culture.
        routeValues["lang"] = culture.CultureName;
        var localeData = new LocaleData
        {
          CultureNativeName = culture.NativeName,
          CultureName = culture.CultureName,
          FlagIcon = urlHelper.Content("~/flags/" + culture.FlagName + ".png"),
          LocaleUrl = urlHelper.RouteUrl(routeValues)
        };

        model.AllLocales.Add(localeData);

        // If no supported culture name equals the thread's UI culture name, CurrentLocale stays
        // unset.
        if (culture.CultureName == currentCultureName)
        {
          model.CurrentLocale = localeData;
        }
      }

      return this.View<LocaleSelectorViewModel>(model);
    }
  }
}
