/*
 * Base for person page models, holding the person and the current page type; Categories joins
 * category short names with commas, and Name chains salutation, academic title, first and last
 * name.
 */
using Jalbeno.Framework.Extensions;
using Jalbeno.WCF.ContactService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Persons
{
   public abstract class PersonPageModel
   {
      public PersonSearchResult Person { get; set; }
      public string Categories => Person.ContactCategories.JoinToString(", ", n => n.ShortName);
      public string Name => Person.SalutationName.AddWithSpace(Person.AcademicTitle).AddWithSpace(Person.FirstName).AddWithSpace(Person.LastName);
      public PersonPageType PageType { get; set; }
   }
}
