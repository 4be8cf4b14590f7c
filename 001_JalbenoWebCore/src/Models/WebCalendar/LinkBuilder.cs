/*
 * Turns a web calendar profile into links for its export action: a relative internal link, an
 * absolute external link, and webcal and webcals variants. Forwarded-header data is read once from
 * the request in the constructor and then overrides host, port and protocol, so the subscription
 * links match what a client sees in front of a proxy.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using Jalbeno.Framework.Extensions;
using Jalbeno.WCF.WebCalendarService.Contracts.DataContracts;
using Jalbeno.WebCore.Controllers;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.Extensions;

namespace Jalbeno.WebCore.Models.WebCalendar
{
   public class LinkBuilder
   {

      public LinkBuilder(HttpRequest request, IUrlHelper urlHelper)
      {
         m_request = request;
         m_urlHelper = urlHelper;
         m_forwardedHeaderData = request.GetForwardedHeaderData();
      }

      /// <summary>
      /// Both export links target the same action with the profile id and file name basic.ics; the
      /// internal one is relative, the external one absolute using the request's scheme.
      /// </summary>
      public WebCalendarLinkData GetWebCalendarLinkData(WebCalendarProfile calendarProfile, WebCalendarSettings webCalendarSettings)
      {
         string internalLink = m_urlHelper.Action(nameof(WebCalendarController.Export), "WebCalendar", new { id = calendarProfile.Id, name = "basic.ics" });
         string externalLink = m_urlHelper.Action(nameof(WebCalendarController.Export), "WebCalendar", new { id = calendarProfile.Id, name = "basic.ics" }, m_request.Scheme);
         var webcalLinkBuilder = new UriBuilder(externalLink);
         // A forwarded host replaces the host; a forwarded port applies only when it parses as an
         // integer, otherwise the external link's port stays.
         if (!string.IsNullOrEmpty(m_forwardedHeaderData.ForwardedHost))
         {
            webcalLinkBuilder.Host = m_forwardedHeaderData.ForwardedHost;
            int forwardedPort;
            if (!string.IsNullOrEmpty(m_forwardedHeaderData.ForwardedPort)
                && int.TryParse(m_forwardedHeaderData.ForwardedPort, out forwardedPort))
            {
               webcalLinkBuilder.Port = forwardedPort;
            }
         }
         // Stays empty unless the effective protocol is https, so plain http yields no webcals
         // link.
         string webcalsLink = string.Empty;
         string webcalLink;
         // The forwarded protocol wins; without it the external link's scheme decides.
         string forwardedProtocol = string.IsNullOrEmpty(m_forwardedHeaderData.ForwardedProtocol) ? webcalLinkBuilder.Scheme : m_forwardedHeaderData.ForwardedProtocol;
         if (forwardedProtocol.EqualsIC("https"))
         {
            webcalLinkBuilder.Scheme = "webcals";
            webcalsLink = webcalLinkBuilder.ToString();
         }
         // For https the webcal link gets a configured port: WebcalPort without a forwarded port,
         // else WebcalForwardedPort. E.g. https with no forwarded headers and default settings
         // gives a webcals link on the original port and a webcal link on port 80; for http only
         // the scheme changes.
         if (forwardedProtocol.EqualsIC("https"))
         {
            webcalLinkBuilder.Scheme = "webcal";
            webcalLinkBuilder.Port = string.IsNullOrEmpty(m_forwardedHeaderData.ForwardedPort)
                                     ? webCalendarSettings.WebcalPort
                                     : webCalendarSettings.WebcalForwardedPort;
            webcalLink = webcalLinkBuilder.ToString();
         }
         else
         {
            webcalLinkBuilder.Scheme = "webcal";
            webcalLink = webcalLinkBuilder.ToString();
         }

         return new WebCalendarLinkData
         {
            InternalLink = internalLink,
            ExternalLink = externalLink,
            WebcalLink = webcalLink,
            WebcalsLink = webcalsLink
         };
      }
      private readonly HttpRequest m_request;
      private readonly IUrlHelper m_urlHelper;
      private readonly ForwardedHeaderData m_forwardedHeaderData;
   }
}
