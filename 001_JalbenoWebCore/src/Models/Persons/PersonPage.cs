/*
 * Builds the fixed set of tab entries for a person's pages: each entry pairs a page type with
 * display text and an action URL on the Persons controller for the given person id. The private
 * constructor means entries come only from GetPersonPages, which returns three of them in a set
 * order.
 */
using Microsoft.AspNetCore.Mvc;
using Jalbeno.WebCore.Controllers;

namespace Jalbeno.WebCore.Models.Persons
{
   public class PersonPage
   {
      private PersonPage(PersonPageType pageType, string text, string url)
      {
         PageType = pageType;
         Text = text;
         Url = url;
      }

      public PersonPageType PageType { get; }
      public string Text { get; }
      public string Url { get; }

      public static PersonPage[] GetPersonPages(IUrlHelper urlHelper, int personId)
      {
         return new[]
         {
            new PersonPage(PersonPageType.GeneralInformation, "Allgemein", urlHelper.Action(nameof(PersonsController.GeneralInformation), "Persons", new { personId })),
            new PersonPage(PersonPageType.Measures, "Maße", urlHelper.Action(nameof(PersonsController.Measures), "Persons", new { personId })),
            new PersonPage(PersonPageType.Attachments, "Anhänge", urlHelper.Action(nameof(PersonsController.Attachments), "Persons", new { personId })),
         };
      }
   }
}
